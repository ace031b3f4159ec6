using System;
using System.Threading;
using System.Threading.Tasks;
using ContentWizardEditorXBAP;
using Xunit;

namespace ContentWizardHost.Tests
{
    public class HostPageCallHelperTests
    {
        [Fact]
        public void Reply_CompletesTheWaitingCall()
        {
            var helper = new HostPageCallHelper<string>();
            // The page answers later, from another thread, as the browser does.
            string result = helper.Execute(() => Task.Run(() =>
            {
                Thread.Sleep(50);
                helper.Invoke(false, () => "<textblocks/>");
            }));
            Assert.Equal("<textblocks/>", result);
        }

        [Fact]
        public void ReplyWithIsError_SurfacesAsError()
        {
            var helper = new HostPageCallHelper<string>();
            var e = Assert.Throws<AggregateException>(() => helper.Execute(() => helper.Invoke(true, () => "ignored")));
            Assert.IsType<InvalidOperationException>(e.InnerException);
        }
    }
}

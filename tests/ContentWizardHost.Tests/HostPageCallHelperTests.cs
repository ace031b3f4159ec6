/*
 * Checks how HostPageCallHelper hands a page's reply to the caller blocked in Execute. A value
 * from the reply function becomes Execute's result. A reply flagged as an error fails Execute with
 * an InvalidOperationException inside an AggregateException. An exception thrown while the reply
 * is read also fails the waiting call.
 */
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
                // The delay lets Execute begin waiting before the reply arrives.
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

        [Fact]
        public void ReplyThatCannotBeRead_FailsTheWaitingCall()
        {
            var helper = new HostPageCallHelper<byte[]>();
            // The page's data is not Base64, and its reply comes from another thread.
            Task<byte[]> call = Task.Run(() => helper.Execute(() => Task.Run(() =>
            {
                try { helper.Invoke(false, () => Convert.FromBase64String("not base64")); }
                catch (FormatException) { }
            })));
            // Wait throws only if the call faulted. On timeout it returns false and Assert.Throws
            // fails, so a hung call cannot stall the run. GetBaseException unwraps the
            // AggregateExceptions that both Task layers add.
            var e = Assert.Throws<AggregateException>(() => call.Wait(5000));
            Assert.IsType<FormatException>(e.GetBaseException());
        }
    }
}

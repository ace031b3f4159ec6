using System;
using FormEditor;
using Xunit;

namespace FormEditorHost.Tests
{
    /// <summary>
    /// 004's wait for the host page's answer, the one host-page class that runs without WPF.
    /// </summary>
    public class HostPageCallHelperTests
    {
        [Fact]
        public void ExecuteReturnsThePagesAnswerOrFailsOnItsError()
        {
            var helper = new HostPageCallHelper<byte[]>();
            Assert.Equal(new byte[] { 7 }, helper.Execute(() => helper.Invoke(false, () => new byte[] { 7 })));

            var error = Assert.Throws<AggregateException>(() => helper.Execute(() => helper.Invoke(true, () => null)));
            Assert.IsType<InvalidOperationException>(error.InnerException);
        }

        [Fact]
        public void AnswerThatCannotBeRead_FailsTheWaitingCall()
        {
            var helper = new HostPageCallHelper<byte[]>();
            // The page's data is not Base64, and its answer comes from another thread.
            var call = System.Threading.Tasks.Task.Run(() => helper.Execute(() => System.Threading.Tasks.Task.Run(() =>
            {
                try { helper.Invoke(false, () => Convert.FromBase64String("not base64")); }
                catch (FormatException) { }
            })));
            var error = Assert.Throws<AggregateException>(() => call.Wait(5000));
            Assert.IsType<FormatException>(error.GetBaseException());
        }
    }
}

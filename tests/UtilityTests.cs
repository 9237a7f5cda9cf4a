/*
 * Checks that a Status built from an error code is not OK, puts its argument into its message, and
 * throws an InteropException with that same message, and that every INTEROP_ERROR_CODE value
 * produces a non-empty message.
 */
using QuabeVex.Interop.Utility;
using Xunit;

// Window tests share one WinForms thread under Mono: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuabeVex.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void StatusFormatsItsMessageAndThrowCarriesIt()
        {
            Status st = new Status(INTEROP_ERROR_CODE.E_DSI_OPEN_COBOL_FAILED, "/tmp/PROG.idy");
            Assert.False(st.OK);
            Assert.Contains("/tmp/PROG.idy", st.Message);
            InteropException ex = Assert.Throws<InteropException>(() => st.Throw());
            Assert.Equal(st.Message, ex.Message);
        }

        [Fact]
        public void EveryCodeHasAMessage()
        {
            // The code's name is the assertion's message, so a failure names the enum value that
            // has no text.
            foreach (INTEROP_ERROR_CODE code in System.Enum.GetValues(typeof(INTEROP_ERROR_CODE)))
                Assert.False(string.IsNullOrEmpty(new Status(code, "x").Message), code.ToString());
        }
    }
}

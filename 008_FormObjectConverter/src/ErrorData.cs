/*
 * Holds one conversion message as an error code plus one untyped parameter, and sorts the codes
 * into severe and non-severe.
 */
using System.Windows.Forms;

namespace FormObjectConverter
{
    /// <summary>
    /// Message or error data for the xml conversion
    /// </summary>
    public class ErrorData
    {
        /// <summary>
        /// The explicit values 0 to 4 give each code a fixed integer; the first three are the
        /// severe ones.
        /// </summary>
        public enum ErrorCodeType
        {
            UnsupportedVersion = 0,
            UnsupportedQFormData = 1,
            UnresolvedGroup = 2,
            RemovedCondition = 3,
            RemovedReadOnly = 4
        }

        /// <summary>
        /// Returns true for UnsupportedVersion, UnsupportedQFormData and UnresolvedGroup. It
        /// returns false for RemovedCondition and RemovedReadOnly.
        /// </summary>
        public bool isSevereError()
        {
            return (ErrorCode == ErrorCodeType.UnsupportedVersion ||
                ErrorCode == ErrorCodeType.UnsupportedQFormData ||
                ErrorCode == ErrorCodeType.UnresolvedGroup);
        }

        public object ErrorParameter1;
        public ErrorCodeType ErrorCode;

        public ErrorData(ErrorCodeType type, object param1)
        {
            ErrorCode = type;
            ErrorParameter1 = param1;
        }
    }
}

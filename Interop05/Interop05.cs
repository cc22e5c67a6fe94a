/*
 * Both methods return the input string unchanged, one through an instance and one statically.
 */
using System.Runtime.InteropServices;

namespace Interop05
{
    /// <summary>
    /// AutoDual generates a dual class interface, allowing early or late COM binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Interop05Class
    {
        public string CallDotNet(string message)
        {
            return message;
        }

        /// <summary>
        /// Static members are left out of the COM class interface.
        /// </summary>
        public static string Interop05LinkTest(string message)
        {
            return message;
        }
    }
}

/*
 * Carries a Number and a HardwareNumber and has no return field.
 */
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    public class RegisterDog1Command : NY.Common.Bus.Command
    {
        public string Number { get; set; }

        public string HardwareNumber { get; set; }
    }
}

/*
 * Declares an empty internal class implementing IConversionRegistration, with no members of its
 * own.
 */
using Jaltevio.Commands;
using Jaltevio.Interop;

namespace Jaltevio.Commands
{
  internal class ICommandRegistration
    : IConversionRegistration
  {}
}

// Stand-in of the C++/CLI runtime's ModuleLoadExceptionHandlerException (its
// CrtImplementationDetails, as 016_Jaltevio/src/c holds the rest of them): the exception thrown
// when a second exception follows the one that stopped a module from loading.
namespace c
{
    using System;

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, object nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public object NestedException
        {
            get;
            private set;
        }
    }
}

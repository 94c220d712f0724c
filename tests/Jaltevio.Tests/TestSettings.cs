using Xunit;

// The library's state (translator, handlers, native stand-in) is process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

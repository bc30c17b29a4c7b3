using Xunit;

// The stand-in engine and the game's managers are process-wide singletons: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

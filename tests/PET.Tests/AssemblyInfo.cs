using Xunit;

// The program keeps its project and results in static state (Data), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

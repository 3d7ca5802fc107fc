using Xunit;

// Every test drives Windows Forms on its own thread; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

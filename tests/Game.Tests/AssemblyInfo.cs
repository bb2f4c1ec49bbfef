using Xunit;

// The game's singletons (GameManager, PlayerPrefs, the engine's objects) are static: run one case at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

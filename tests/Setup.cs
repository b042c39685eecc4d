using Xunit;

// The engine's state (PlayerPrefs, the loaded scene, GameManager.I_gameManager) is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

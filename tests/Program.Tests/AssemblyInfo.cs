// The tests share the program's singletons (NetClient, EventDispatcher, InfoMgr, MiracleHero, FileHelper), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

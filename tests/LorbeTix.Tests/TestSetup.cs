using Xunit;

// The program's windows and its databases are shared by the tests: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// The session classes of Core are static and WinForms wants one UI thread: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

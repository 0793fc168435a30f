// The engine stand-in keeps one application, clock and draw log per process: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

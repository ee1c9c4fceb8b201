using Xunit;

// WinForms under Mono's X11 layer is driven from one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

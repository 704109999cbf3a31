using Xunit;

// the Windows Forms tests share one message loop
[assembly: CollectionBehavior(DisableTestParallelization = true)]

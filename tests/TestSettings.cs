using Xunit;

// Windows Forms and GDI+ under Mono are not safe to use from several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

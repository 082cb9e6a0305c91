using Xunit;

// PDFium is one native library state for the process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// The packages keep their current settings and the Sage 200 stand-in its company in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

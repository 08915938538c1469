using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pellavel.Module.Tests
{
    public class Smoke
    {
        [Fact]
        public void Runs()
        {
            var app = pellavel.Start.Program.Setup();
            Assert.NotNull(app);
        }
    }
}

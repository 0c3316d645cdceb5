using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TrainingManager.Tests
{
	public class SchemaVersionTests
	{
		public SchemaVersionTests()
		{
			TestDatabase.LogInAdmin();
		}

		[Fact]
		public void DatabaseVersionIsTheSeededVersion()
		{
			Assert.Equal(7, SchemaVersion.DatabaseVersion);
		}
	}
}

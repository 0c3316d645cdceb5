// A small working stand-in for the MyGeneration dOOdads framework, written from its callers.
namespace MyGeneration.dOOdads
{
	/// <summary>
	/// Business entity over a Firebird database.
	/// </summary>
	public abstract class FirebirdSqlEntity : BusinessEntity
	{
		/// <summary>
		/// SQL dialect of the database; identifiers are quoted (dialect 3).
		/// </summary>
		public int Dialect { get; set; }
	}
}

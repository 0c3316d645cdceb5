/*
 * Points a Firebird dOOdads entity at the UDFFieldValues table; LoadAll reads its rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _UDFFieldValues : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _UDFFieldValues()
		{
			this.QuerySource = "UDFFieldValues";
			this.MappingName = "UDFFieldValues";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		#endregion
}
}

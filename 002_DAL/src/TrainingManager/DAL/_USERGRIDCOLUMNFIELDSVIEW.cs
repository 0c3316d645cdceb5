/*
 * Read-only entity over USERGRIDCOLUMNFIELDSVIEW. LoadAll reads its rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _USERGRIDCOLUMNFIELDSVIEW : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _USERGRIDCOLUMNFIELDSVIEW()
		{
			this.QuerySource = "USERGRIDCOLUMNFIELDSVIEW";
			this.MappingName = "USERGRIDCOLUMNFIELDSVIEW";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		#endregion

		/// <summary>
		/// This override and the two after it return null, so this class supplies no insert, update
		/// or delete command.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			return null;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			return null;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			return null;
		}
}
}

/*
 * Maps the PersonnelJobFunctions table to a Firebird entity linking a Personnel_ID to a JobRole_ID
 * with a transaction id. It offers LoadAll but no Where clause, so it has no filtering helpers of
 * its own.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PersonnelJobFunctions : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _PersonnelJobFunctions()
		{
			this.QuerySource = "PersonnelJobFunctions";
			this.MappingName = "PersonnelJobFunctions";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual int Personnel_ID
		{
			get{return this.Getint("Personnel_ID");}
			set{this.Setint("Personnel_ID", value);}
		}
		
		public virtual int JobRole_ID
		{
			get{return this.Getint("JobRole_ID");}
			set{this.Setint("JobRole_ID", value);}
		}
		
		public virtual int TransactionID
		{
			get{return this.Getint("TransactionID");}
			set{this.Setint("TransactionID", value);}
		}
		
		#endregion
}
}

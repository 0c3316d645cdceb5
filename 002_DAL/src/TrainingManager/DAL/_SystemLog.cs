/*
 * Maps the SystemLog table as a Firebird dOOdads entity. Its typed properties read and write, on
 * the current row, when a log entry was created, the machine and users involved, and the entry's
 * type and value. LoadAll reads the rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _SystemLog : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _SystemLog()
		{
			this.QuerySource = "SystemLog";
			this.MappingName = "SystemLog";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		/// <summary>
		/// Read and written as a DateTime through the base class's typed accessor, like the other
		/// date columns in these entities.
		/// </summary>
		public virtual System.DateTime CreatedDateTime
		{
			get{return this.GetDateTime("CreatedDateTime");}
			set{this.SetDateTime("CreatedDateTime", value);}
		}
		
		public virtual string MachineName
		{
			get{return this.Getstring("MachineName");}
			set{this.Setstring("MachineName", value);}
		}
		
		public virtual string MachineUser
		{
			get{return this.Getstring("MachineUser");}
			set{this.Setstring("MachineUser", value);}
		}
		
		public virtual string AppUser
		{
			get{return this.Getstring("AppUser");}
			set{this.Setstring("AppUser", value);}
		}
		
		public virtual string LogType
		{
			get{return this.Getstring("LogType");}
			set{this.Setstring("LogType", value);}
		}
		
		public virtual string LogValue
		{
			get{return this.Getstring("LogValue");}
			set{this.Setstring("LogValue", value);}
		}
		
		#endregion
}
}

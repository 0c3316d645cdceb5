/*
 * Maps the AUDITTRAILLOG source to a dOOdads entity for Firebird. The constructor names the source
 * as both query source and mapping name, LoadAll fills the entity with every row, and each
 * property reads or writes one column of the current row through the typed Get and Set helpers of
 * the base class. It declares no where clause or primary-key load, so LoadAll is its only query
 * here.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _AUDITTRAILLOG : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _AUDITTRAILLOG()
		{
			this.QuerySource = "AUDITTRAILLOG";
			this.MappingName = "AUDITTRAILLOG";
			this.Dialect = 3;
		}

		/// <summary>
		/// Loads every row with no filter and passes the result of Query.Load back to the caller
		/// unchanged.
		/// </summary>
		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		/// <summary>
		/// Each property works on the row the entity is positioned on, so callers must move through
		/// the rows before reading another record's values.
		/// </summary>
		public virtual string ACTION
		{
			get{return this.Getstring("ACTION");}
			set{this.Setstring("ACTION", value);}
		}
		
		public virtual string RECORDTYPE
		{
			get{return this.Getstring("RECORDTYPE");}
			set{this.Setstring("RECORDTYPE", value);}
		}
		
		public virtual int RECORDSYSTEMID
		{
			get{return this.Getint("RECORDSYSTEMID");}
			set{this.Setint("RECORDSYSTEMID", value);}
		}
		
		public virtual string RECORDDESCRIPTION
		{
			get{return this.Getstring("RECORDDESCRIPTION");}
			set{this.Setstring("RECORDDESCRIPTION", value);}
		}
		
		public virtual string CHANGEDETAILS
		{
			get{return this.Getstring("CHANGEDETAILS");}
			set{this.Setstring("CHANGEDETAILS", value);}
		}
		
		public virtual System.DateTime AUDITTIMESTAMP
		{
			get{return this.GetDateTime("AUDITTIMESTAMP");}
			set{this.SetDateTime("AUDITTIMESTAMP", value);}
		}
		
		public virtual string APPUSERDISPLAYNAMEANDNUMBER
		{
			get{return this.Getstring("APPUSERDISPLAYNAMEANDNUMBER");}
			set{this.Setstring("APPUSERDISPLAYNAMEANDNUMBER", value);}
		}
		
		public virtual string APPUSERLOGIN
		{
			get{return this.Getstring("APPUSERLOGIN");}
			set{this.Setstring("APPUSERLOGIN", value);}
		}
		
		public virtual string COMPUTERNAME
		{
			get{return this.Getstring("COMPUTERNAME");}
			set{this.Setstring("COMPUTERNAME", value);}
		}
		
		public virtual string OSACCOUNT
		{
			get{return this.Getstring("OSACCOUNT");}
			set{this.Setstring("OSACCOUNT", value);}
		}
		
		public virtual int APPUSERSYSTEMID
		{
			get{return this.Getint("APPUSERSYSTEMID");}
			set{this.Setint("APPUSERSYSTEMID", value);}
		}
		
		public virtual string SOURCE
		{
			get{return this.Getstring("SOURCE");}
			set{this.Setstring("SOURCE", value);}
		}
		
		#endregion
}
}

/*
 * Maps the PickList table as a Firebird dOOdads entity. The constructor points querying and
 * mapping at PickList. LoadAll reads its rows, and two typed properties read and write the
 * PickListType_ID and PickListValue columns of the current row.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PickList : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _PickList()
		{
			this.QuerySource = "PickList";
			this.MappingName = "PickList";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual int PickListType_ID
		{
			get{return this.Getint("PickListType_ID");}
			set{this.Setint("PickListType_ID", value);}
		}
		
		public virtual string PickListValue
		{
			get{return this.Getstring("PickListValue");}
			set{this.Setstring("PickListValue", value);}
		}
		
		#endregion
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string PickListID = "PickListID";
	}
	#endregion
}
}

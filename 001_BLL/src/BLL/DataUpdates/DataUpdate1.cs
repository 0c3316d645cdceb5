using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
	/// <summary>
	/// Summary description for DataUpdate1.
	/// </summary>
	internal class DataUpdate1
	{
		public DataUpdate1()
		{
		}
		
		public static void Execute()
		{
			try 
			{
				// _13.0.68 group moves did not work.  Catch missing group refs and rename/move them to the root. 
				PersonnelGroups oGroups = new PersonnelGroups();
				oGroups.LoadAll();			

				if(oGroups.RowCount > 0) 
				{
					// The do/while reads the current row before MoveNext, so the RowCount check is
					// what keeps an empty table from being read.
					do {
						if(!oGroups.IsColumnNull(PersonnelGroups.ColumnNames.ParentPersonnelGroup_ID)) {

							// if the parent ID is specified as a column, see if the group exists
							// if not, add it to the root and rename it
							if(!groupExists(oGroups.ParentPersonnelGroup_ID)) {
								// Only groups whose parent row can no longer be loaded are renamed
								// and re-parented.
								renameAndUpdateGroup(oGroups.PersonnelGroupID);	
							}
						}
					}
					while(oGroups.MoveNext());
				}
			}
			catch(Exception ex) 
			{
				throw new System.ApplicationException("DataUpdate1 failed.  " + ex.Message);
			}
		}

		private static bool groupExists(int groupID) 
		{
			PersonnelGroups oGroups = new PersonnelGroups();
			oGroups.LoadByPrimaryKey(groupID);
			// Any loaded row means the parent exists.
			return(oGroups.RowCount > 0);
		}

		private static void renameAndUpdateGroup(int groupID) 
		{
			// rename and add
			string deleteString = "_deleted";

			PersonnelGroups oGroup = new PersonnelGroups();
			oGroup.LoadByPrimaryKey(groupID);

			// A group that cannot be reloaded is left untouched.
			if(oGroup.RowCount == 1) 
			{
				oGroup.PersonnelGroupName = oGroup.PersonnelGroupName + deleteString;
				oGroup.ParentPersonnelGroup_ID = -1;
				oGroup.SaveAsAdministrator();
			}
		}		
	}
}

// Example caller of the Training Manager library: logs in the seeded administrator,
// creates a personnel group under "All Groups" and prints the group hierarchy.
using System;
using System.Data;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using TelreRo.TrainingManager.BLL.SelectionFields;

class Program
{
	static void Main(string[] args)
	{
		TelreRoDatabase.ConnectionString = Environment.GetEnvironmentVariable("TRAININGMANAGER_DB");
		Personnel.CurrentUser = new TrainingManagerUser("admin");

		PersonnelGroups group = new PersonnelGroups();
		group.AddNew();
		group.PersonnelGroupName = args.Length > 0 ? args[0] : "New Group";
		group.ParentPersonnelGroup_ID = -1;
		group.Save();

		PersonnelGroupsSelectionValues groups = new PersonnelGroupsSelectionValues();
		groups.Load();
		foreach (DataRowView row in groups.DefaultView)
		{
			Console.WriteLine(row[PersonnelGroupsSelectionValues.ColumnNames.Hierarchy]);
		}
	}
}

/*
 * Loads personnel rows for pick lists, chosen by a PersonnelScope. getSQL builds the query by
 * chaining WHERE or AND conditions onto one base join. After each load, addStatusAndSortColumns
 * adds computed DataColumn expressions for display names, an inactive marker and a sort rank.
 * Every load method runs the same steps: SQL, raw load, then helper columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.BLL.SelectionFields
{
  #region Personnel Record Class

  /// <summary>
  /// Selection Fields for Personnel records include all fields that should
  /// be presented to the user in defining personnel scope
  /// </summary>
  public class PersonnelSelectionValues : MyGeneration.dOOdads.FirebirdSqlEntity
  {
    #region constructors and class variables

    /// <summary>
    /// The mixed upper and lower case is deliberate: each constant must match the column name as it
    /// comes back from the query.
    /// </summary>
    public class ColumnNames
    {
      public const string PersonnelID = "PersonnelID";
      public const string PersonnelNumber = "PersonnelBarcode";
      public const string PersonnelFirstName = "PERSONNELFIRSTNAME";
      public const string PersonnelLastName = "PersonnelLastName";
      public const string PersonnelName = "PersonnelName";
      public const string PersonnelNameAndNumber = "PersonnelNameAndNumber";
      public const string PersonnelNameAndNumberWithStatus = "PERSONNELNAMEANDNUMBERWITHSTATUS";
      public const string SupervisorFirstName = "SUPERVISORFIRSTNAME";
      public const string SupervisorLastName = "SUPERVISORLASTNAME";
      public const string SupervisorName = "SUPERVISORNAME";
      public const string PersonnelGroupName = "PersonnelGroupName";

      //Sort column is used when combining the personnel students and completion
      //records.  The concern is that one may get duplicate rows if a student group
      //changes status within the selected range.
      //The sort column addresses this by sorting active records to the top.
      //We pick up Status_ID in the select from personnel and then
      //add an expression which suggests sorting records by that value.
      public const string SortColumn = "SortColumn";
      public const string FirstAndLastName = "FIRSTANDLAST";
    }

    public PersonnelSelectionValues() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }

    #endregion

    #region public methods

    /// <summary>
    /// A scope with no case in getSQL yields empty SQL, which is still passed to LoadFromRawSql.
    /// </summary>
    public void Load(PersonnelScope Scope)
    {
      string sql = getSQL(Scope);
      this.LoadFromRawSql(sql);
      addStatusAndSortColumns(Scope);
    }

    /// <summary>
    /// The OR is appended after the AND conditions, and AND binds tighter. For supervisor ID 42,
    /// the result is active supervisors plus person 42, even if person 42 is inactive or not a
    /// supervisor. This keeps a record's current supervisor selectable.
    /// </summary>
    public void LoadActiveSupervisors(int CurrentSupervisorID)
    {
      string sql = getSQL(PersonnelScope.ActiveSupervisors);
      sql += " or \"Personnel\".\"PersonnelID\" = " + CurrentSupervisorID;
      this.LoadFromRawSql(sql);
      addStatusAndSortColumns(PersonnelScope.ActiveSupervisors);
    }
    /// <summary>
    /// Same OR as LoadActiveSupervisors, so the given trainer stays in the list whatever their
    /// status.
    /// </summary>
    public void LoadActiveTrainers(int CurrentTrainerID)
    {
        string sql = getSQL(PersonnelScope.ActiveTrainers);
        sql += " or \"Personnel\".\"PersonnelID\" = " + CurrentTrainerID;
        this.LoadFromRawSql(sql);
        addStatusAndSortColumns(PersonnelScope.ActiveTrainers);
    }
    #endregion

    #region private methods

    /// <summary>
    /// Add helper columns
    /// </summary>
    private void addStatusAndSortColumns(PersonnelScope Scope)
    {

      // Gives 'Last, First'. Either null part becomes empty, so a person with no supervisor shows
      // ', '.
      if (!this.DefaultView.Table.Columns.Contains("SUPERVISORNAME"))
      {
        DataColumn c = new DataColumn();
        c.ColumnName = ColumnNames.SupervisorName;
        c.Expression = "IsNull([" + ColumnNames.SupervisorLastName + "], '')"
          + "  + ', ' + IsNull([" + ColumnNames.SupervisorFirstName + "], '')";
        this.DefaultView.Table.Columns.Add(c);
      }

      // Gives 'Last, First (Barcode)'. The barcode part is the only one not wrapped in IsNull.
      if (!this.DefaultView.Table.Columns.Contains(ColumnNames.PersonnelNameAndNumber))
      {
        DataColumn c = new DataColumn();
        c.ColumnName = ColumnNames.PersonnelNameAndNumber;
        c.Expression = "IsNull([" + ColumnNames.PersonnelLastName + "], '')"
          + "  + ', ' + IsNull([" + ColumnNames.PersonnelFirstName + "], '')"
          + " + ' (' + [" + ColumnNames.PersonnelNumber + "] + ')'";
        this.DefaultView.Table.Columns.Add(c);
      }

      // Gives 'First Last', the reverse order of the other name columns.
      if (!this.DefaultView.Table.Columns.Contains(ColumnNames.FirstAndLastName))
      {
        DataColumn c = new DataColumn();
        c.ColumnName = ColumnNames.FirstAndLastName;
        c.Expression =   "IsNull([" + ColumnNames.PersonnelFirstName + "], '')"
          + "  + ' ' + IsNull([" + ColumnNames.PersonnelLastName + "], '')";
        this.DefaultView.Table.Columns.Add(c);
      }

      if (!this.DefaultView.Table.Columns.Contains(ColumnNames.PersonnelName))
      {
        DataColumn c = new DataColumn();
        c.ColumnName = ColumnNames.PersonnelName;
        // Placeholder {1} is the last name and {0} the first, so both variants read 'Last, First'.
        string goodname = string.Format(@"{1}+', '+{0}",
        "IsNull(" + ColumnNames.PersonnelFirstName + ", '')",
        "IsNull(" + ColumnNames.PersonnelLastName + ", '')");
        string badname = string.Format(@"'[Inactive] '+{1}+', '+{0}",
          "IsNull(" + ColumnNames.PersonnelFirstName + ", '')",
          "IsNull(" + ColumnNames.PersonnelLastName + ", '')");
        // Status_ID comes from the SELECT in getSQL. Example: an inactive Ann Smith shows
        // '[Inactive] Smith, Ann' and an active one shows 'Smith, Ann'.
        c.Expression = "iif(Status_ID = " + (int)PersonnelStatus.Inactive + ","
          + badname
          + "," + goodname + ")";
          this.DefaultView.Table.Columns.Add(c);
        }

        // Combines the two patterns above: '[Inactive] Smith, Ann (1234)' for an inactive person,
        // otherwise the plain name and number.
        if (!this.DefaultView.Table.Columns.Contains(ColumnNames.PersonnelNameAndNumberWithStatus))
        {
            DataColumn c = new DataColumn();
            c.ColumnName = ColumnNames.PersonnelNameAndNumberWithStatus;
            string goodname = "IsNull([" + ColumnNames.PersonnelLastName + "], '')"
          + "  + ', ' + IsNull([" + ColumnNames.PersonnelFirstName + "], '')"
          + " + ' (' + [" + ColumnNames.PersonnelNumber + "] + ')'";
            string badname = "'[Inactive] ' + IsNull([" + ColumnNames.PersonnelLastName + "], '')"
          + "  + ', ' + IsNull([" + ColumnNames.PersonnelFirstName + "], '')"
          + " + ' (' + [" + ColumnNames.PersonnelNumber + "] + ')'";
            c.Expression = "iif(Status_ID = " + (int)PersonnelStatus.Inactive + ","
              + badname
              + "," + goodname + ")";
            this.DefaultView.Table.Columns.Add(c);
        }
        

      // Gives a rank: 0 for a null or negative PersonnelID, 2 for Active, and 3 for any other
      // status. An ascending sort therefore lists rows without a valid ID first, then active
      // people, then the rest.
      if (!this.DefaultView.Table.Columns.Contains(ColumnNames.SortColumn))
      {
        DataColumn c = new DataColumn();
        c.ColumnName = ColumnNames.SortColumn;
        c.Expression = "iif(IsNull([" + ColumnNames.PersonnelID + "],-1) < 0,0, iif(Status_ID = "
          + (int)PersonnelStatus.Active + ", 2, 3))";
        this.DefaultView.Table.Columns.Add(c);

      }
    }
    /// <summary>
    /// Each derived scope builds on a base query. 'All' ends with the join and no WHERE, 'Active'
    /// adds the WHERE, and the active supervisor and trainer scopes add 'and' to it. Example:
    /// ActiveTrainers is All + ' where Status_ID = &lt;Active&gt;' + ' and IsTrainer = 1'.
    /// </summary>
    private string getSQL(PersonnelScope Scope)
    {
      #region constants

      //right outer join the supervisor to the personnel
      //table and personnel groups to the personnel table
      //to ensure that we get personnel records where the 
      //supervisor is missing.

      string sql = string.Empty;
      switch (Scope)
      {
        case PersonnelScope.All:
          // Unquoted aliases such as PersonnelFirstName come back upper-cased from Firebird, which
          // is why some ColumnNames constants are upper case.
          sql = @"SELECT ""Personnel"".""PersonnelID"", ""Personnel"".""Status_ID"", ""Personnel"".""PersonnelBarcode"", ""Personnel"".""FirstName"" PersonnelFirstName, ""Personnel"".""LastName"" PersonnelLastName, supervisor.""FirstName"" SupervisorFirstName, supervisor.""LastName"" SupervisorLastName, ""PersonnelGroups"".""PersonnelGroupName"" from ""Personnel"" supervisor right join ""Personnel"" on (supervisor.""PersonnelID"" = ""Personnel"".supervisor_id) left join ""PersonnelGroups"" on (""Personnel"".""PersonnelGroup_ID"" = ""PersonnelGroups"".""PersonnelGroupID"")";
          break;
        // AllSupervisors and AllTrainers start the WHERE themselves, so nothing else can be
        // chained onto them with 'and'.
        case PersonnelScope.AllSupervisors:
          sql = getSQL(PersonnelScope.All);
          sql += @" where ""Personnel"".""IsSupervisor"" = 1";
          break;
        case PersonnelScope.AllTrainers:
          sql = getSQL(PersonnelScope.All);
          sql += @" where ""Personnel"".""IsTrainer"" = 1";
          break;
        case PersonnelScope.Active:
          sql = getSQL(PersonnelScope.All);
          sql += @" where ""Personnel"".""Status_ID"" = " + (int)PersonnelStatus.Active;
          break;
        case PersonnelScope.ActiveSupervisors:
          sql = getSQL(PersonnelScope.Active);
          sql += @" and ""Personnel"".""IsSupervisor"" = 1";
          break;
        case PersonnelScope.ActiveTrainers:
            sql = getSQL(PersonnelScope.Active);
            sql += @" and ""Personnel"".""IsTrainer"" = 1";
            break;
      }
      // A scope with no matching case leaves sql as string.Empty.
      return sql;
      #endregion
    }
    #endregion

  }//end class
  #endregion
}

using System;
using System.Collections;

using DAL = TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// This business entity class is used to handle the importing the course catalog.
	/// </summary>
	public class CourseImporter : BusinessEntityImporterBase, IBusinessEntityImporter
	{
		/// <summary>
		/// All events below are raised with a null sender and null arguments, so listeners can only
		/// count them.
		/// </summary>
		public event EventHandler RecordImported;
		public event EventHandler RecordSkipped;
		public event EventHandler FieldSkipped;
		public event EventHandler ImportStarted;
		public event EventHandler ImportCompleted;

		public CourseImporter(bool UpdateMatchingRecords)
		{
			this.BusinessEntity = new Courses();
			this.updateMatchingRecords = UpdateMatchingRecords;
		}

		#region IBusinessEntityImporter Members

		public void BeginImporting()
		{
			// raise the ImportStarted event
			if(this.ImportStarted != null) {
				this.ImportStarted(null, null);
			}

			// The static FieldSkipped subscription and the static batch flag are both undone in
			// finally. The new delegate removes the one added earlier because delegates compare by
			// target and method.
			try
			{
				// trap field skipped events raised by the base class
				BusinessEntityImporterBase.FieldSkipped += new EventHandler(BusinessEntityImporterBase_FieldSkipped);

				// prevent the course status from being set to Pending Review
				Courses.BatchUpdateInProgress = true;

				// start with a fresh log file
				ClearImportErrorLog();

				// add pick list values for any dependent fields
				addDependentFieldValues(CourseImporter.CsvFile);

				// loop through all records in the source file and save them to the BusinessEntity
				fillFromCsv(CourseImporter.CsvFile);

				// check the trainer checkbox for all personnel that were assigned as trainers
				updateTrainerCheckBox();
			}
			finally
			{
				// raise the ImportCompleted event
				if(this.ImportCompleted != null) {
					// This event is raised while Courses.BatchUpdateInProgress is still true. It
					// also fires after a failed import, and a handler that throws skips the rest
					// of this cleanup.
					this.ImportCompleted(null, null);
				}

				// restore course behavior to normal
				Courses.BatchUpdateInProgress = false;

				// notify listeners that courses were saved
				Courses.RaiseCourseSavedEvent();

				// remove the event filter
				BusinessEntityImporterBase.FieldSkipped -= new EventHandler(BusinessEntityImporterBase_FieldSkipped);
			}
		}

		/// <summary>
		/// Checks the CSV file for any problems that would cause the import to fail
		/// </summary>
		/// <returns>Indiciates if the check was successful.  The calling routine can use the
		/// Errors and Warnings properties to review any problems that occured.</returns>
		public bool CheckSourceFile()
		{
			return true;
		}


		#endregion

		/// <summary>
		/// Finds the course categories that do not exist for the data being imported.
		/// A lookup value is added for these categories.
		/// </summary>
		private void addMissingLookUpValues()
		{
			// Destination and source columns are paired by index. SourceColumns must have at least
			// as many entries as DestinationColumns.
			for(int i = 0; i < DestinationColumns.Count; i++)
			{
				DestinationFieldInfo fi = (DestinationFieldInfo)DestinationColumns[i];
				SourceFieldInfo fs = (SourceFieldInfo)SourceColumns[i];

				if(fi.FieldType == "Lookup") 
				{
					ArrayList UniqueValues = CsvFile.GetDistinctValues(fs.FieldNumber);					
					
					foreach(object val in UniqueValues)
					{
						// The value is trimmed and cut to the column length, so the lookup and any
						// added value fit the field. With a maximum of 10, "Safety Training"
						// becomes "Safety Tra".
						string fieldValue = val.ToString().Trim();;
						if(fieldValue.Length > fi.MaxFieldLength)
						{
							fieldValue = fieldValue.Remove(fi.MaxFieldLength);
						}

						try
						{
							// Only a MissingLookUpException leads to adding a value, so values
							// already present, even in different case, are not added twice. Any
							// other exception propagates out of BeginImporting.
							SchemaVersion.CaseInsensitiveLookupValue(fi.SourceTable, fi.SourceDisplayField, fieldValue, fi.SourceValueField);
						}
						catch(MissingLookUpException)
						{
							addLookupValue(fi, fieldValue);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Populates the business entity with default values
		/// </summary>
		private void setDefaultValues()
		{
			((Courses) this.BusinessEntity).AutoBarcode = ((Courses) this.BusinessEntity).IsColumnNull("CourseNumber");
			((Courses) this.BusinessEntity).Status_ID = Courses.Status.Active;			
		}

		/// <summary>
		/// Adds a course version history record if the version does not exist
		/// </summary>
		/// <param name="CourseVersion"></param>
		/// <param name="EffectiveDate"></param>
		private void addOrUpdateCourseVersion(string CourseVersion, string EffectiveDate, string DocumentTitle, 
			string DocumentVersion, string DocumentNumber)
		{
			// Called after the course is saved, so new courses already have their database ID
			// here.
			int courseID = ((Courses) this.BusinessEntity).CourseID;
			int courseVersion = 1;

			// default to version 1
			if(string.IsNullOrEmpty(CourseVersion))
			{
				CourseVersion = "1";
			}

			// default to today				
			DateTime effectiveDate = DateTime.Today;				

			try
			{
				courseVersion = int.Parse(CourseVersion);

				try
				{
					// DateTime.Parse follows the current culture. On failure the error is logged,
					// the date stays today, and the version is still saved.
					effectiveDate = DateTime.Parse(EffectiveDate);
				}
				catch(Exception ex)
				{
					// log the error, but don't throw an exception					
					TelreRo.Common.ExceptionLogger.Log("Unable to parse Effective Date field. " + ex.Message,
						ImportErrorLog);
				}

				// check to see if this version already exists for the course
				CourseVersionHistory oVersionHistory = new CourseVersionHistory();
				// Course and version together select at most the row to update. Without a match, a
				// new row is added.
				oVersionHistory.Where.Course_ID.Value = courseID;
				oVersionHistory.Where.Course_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
				oVersionHistory.Where.Course_ID.Conjuction = MyGeneration.dOOdads.WhereParameter.Conj.And;
				oVersionHistory.Where.CourseVersion.Value = courseVersion;
				oVersionHistory.Where.CourseVersion.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;

				oVersionHistory.Query.Load();

				// if not, add it
				if(oVersionHistory.RowCount == 0)
				{
					oVersionHistory.AddNew();
				}

				// set values
				oVersionHistory.AuditSource = "Import";
				oVersionHistory.Course_ID = courseID;
				oVersionHistory.CourseVersion = courseVersion;
				oVersionHistory.EffectiveDate = effectiveDate;
				oVersionHistory.RetrainingRequired = true;

				// update this user defined source document info so these values don't get wiped out
				oVersionHistory.DocumentTitle = DocumentTitle;
				oVersionHistory.DocumentNumber = DocumentNumber;
				oVersionHistory.DocumentVersion = DocumentVersion;

				oVersionHistory.Save();
			}
			catch(Exception ex)
			{
				// if the version could not be added, make sure the first version is created
				addDefaultCourseVersion(courseID);

				// log the error, but don't throw an exception					
				TelreRo.Common.ExceptionLogger.Log("Error adding course version. " + ex.Message,
					ImportErrorLog);
			}
		}

		private void addDefaultCourseVersion(int CourseID)
		{
			CourseVersionHistory oVersionHistory = new CourseVersionHistory();
			oVersionHistory.Where.Course_ID.Value = CourseID;
			oVersionHistory.Where.Course_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
			oVersionHistory.Query.Load();

			if(oVersionHistory.RowCount == 0)
			{
				oVersionHistory.AddNew();
				oVersionHistory.Course_ID = CourseID;
				oVersionHistory.AuditSource = "Import";
				oVersionHistory.RetrainingRequired = true;
				oVersionHistory.CourseVersion = 1;
				oVersionHistory.EffectiveDate = DateTime.Today;
				oVersionHistory.Save();
			}
		}
		
		private void addLookupValue(DestinationFieldInfo fi, object fieldValue)
		{
			// Only CourseCategoryName lookups are handled. Any other Lookup field throws and ends
			// the import. An empty value adds nothing.
			switch(fi.FieldName)
			{
				case "CourseCategoryName":
					if(!string.IsNullOrEmpty(fieldValue.ToString())) {
						CourseCategory oCategory = new CourseCategory();
						oCategory.AuditSource = "Import";
						oCategory.AddNew();
						oCategory.CourseCategoryName = fieldValue.ToString().Trim();
						oCategory.ParentCourseCategory_ID = -1;
						oCategory.DateCreated = DateTime.Now;						
						oCategory.DateUpdated = DateTime.Now;
						oCategory.Save();
					}
					break;
				default:
					throw new Exception("The field name for the specified lookup value was not found.");
			}

		}
			
		private void addDependentFieldValues(TelreRo.Common.Csv.CachedCsvReader CsvFile)
		{			
			// Lookup and pick-list values must exist before fillFromCsv copies rows that refer to
			// them.
			this.addMissingLookUpValues();
			AddMissingPickListValues(CsvFile);
		}

		private void fillFromCsv(TelreRo.Common.Csv.CachedCsvReader CsvFile) 
		{
			// get the column used for an auto-number
			int sourceIDColumn = getSourceColumnNumber("Course Number");
			int sourceTitleColumn = getSourceColumnNumber("Course Title");

			// move to the first row						
			CsvFile.MoveToStart();

			// loop through each row
			while(CsvFile.ReadNextRecord())
			{
				try
				{
					// simple version #1 support
					string certVer = getStringValue("Course Version");
					string effectiveDate = getStringValue("Effective Date");

					// document information 
					string documentTitle = getStringValue("Document Title");
					string documentVersion = getStringValue("Document Version");
					string documentNumber = getStringValue("Document Number");

					// A fresh entity per row keeps the previous row's query and changes out of
					// this one, and lets RejectChanges touch only this row.
					BusinessEntity = new Courses();
										
					bool recordDoesNotExist = true; 

					// update or insert?
					if(updateMatchingRecords == true)
					{
						// first check for a match on the ID number (SourceID)
						if(sourceIDColumn != -1) 
						{
							// no wildcards are allowed
							((Courses) this.BusinessEntity).Where.CourseNumber.Value = CsvFile[sourceIDColumn].ToString().Trim();
							((Courses) this.BusinessEntity).Where.CourseNumber.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
							((Courses) this.BusinessEntity).Where.CourseNumber.Conjuction = MyGeneration.dOOdads.WhereParameter.Conj.And;
							((Courses) this.BusinessEntity).Query.Load();

							recordDoesNotExist = (((Courses) this.BusinessEntity).RowCount == 0);
						}

						// next check for a match on the course title
						if((sourceTitleColumn != -1) && recordDoesNotExist) 
						{
							// no wildcards are allowed
							((Courses) this.BusinessEntity).Where.WhereClauseReset();
							((Courses) this.BusinessEntity).Where.CourseTitle.Value = CsvFile[sourceTitleColumn].ToString().Trim();
							((Courses) this.BusinessEntity).Where.CourseTitle.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;							
							((Courses) this.BusinessEntity).Query.Load();

							recordDoesNotExist = (((Courses) this.BusinessEntity).RowCount == 0);
						}						
					}

					if(recordDoesNotExist) {
						this.BusinessEntity.AddNew();
						// Defaults apply only to new rows. A new row has no CourseNumber yet, so
						// AutoBarcode starts true.
						setDefaultValues();
					}

					// load all values from the Csv file to the business entity
					CopyCsvRowToBusinessEntity(this.BusinessEntity);

					// the system can't auto-generate a barcode if a course number is available
					if(!string.IsNullOrEmpty(((Courses) this.BusinessEntity).s_CourseNumber)) 
					{
						// if the source file contained a barcode for this "new" course, don't overwrite it
						if(recordDoesNotExist)
						{
							((Courses) this.BusinessEntity).AutoBarcode = false;							
						}
					}

					// look at the "Default Trainer" field
					int trainerID = -1;
					string trainerInfo = getStringValue("Default Trainer");

					// check the default trainer info
					try {
						if(!string.IsNullOrEmpty(trainerInfo)) 
						{
							// An unknown trainer leaves DefaultTrainer_ID unchanged, logs the
							// error and raises FieldSkipped, but the row is still imported.
							trainerID = getPersonnelID(trainerInfo);
						}
					} 
					catch(MissingPersonException ex) 
					{
						TelreRo.Common.ExceptionLogger.Log(ex.Message, ImportErrorLog);
						if(this.FieldSkipped != null) {
							this.FieldSkipped(null, null);
						}
					}

					if(trainerID > -1) {
						((Courses) this.BusinessEntity).DefaultTrainer_ID = trainerID;
					}

					// set the audit source
					((Courses) this.BusinessEntity).AuditSource = "Import";

					// save the record
					this.BusinessEntity.Save();

					// add the course version
					addOrUpdateCourseVersion(certVer, effectiveDate, documentTitle, documentVersion, documentNumber);

					// raise the event
					if(this.RecordImported != null) {
						this.RecordImported(null, null);
					}
				}
				catch(Exception ex)
				{
					// since the business entity was never saved, call RejectChanges
					this.BusinessEntity.RejectChanges();

					// log the error
					TelreRo.Common.ExceptionLogger.Log(ex.Message, ImportErrorLog);

					// raise the event
					if(this.RecordSkipped != null) {
						this.RecordSkipped(null, null);
					}
				}			
			}		
		}

		/// <summary>
		/// Returns the value for the specified column name
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <returns></returns>
		private string getStringValue(string ColumnName) 
		{
			if(isColumnMapped(ColumnName)) 
			{
				// Values are trimmed. An unmapped column returns an empty string, the same as an
				// empty cell.
				return CourseImporter.CsvFile[getSourceColumnNumber(ColumnName)].ToString().Trim();
			}
			else 
			{
				return string.Empty;
			}
		}

		private bool isColumnMapped(string ColumnName) 
		{
			return(getSourceColumnNumber(ColumnName) != -1);
		}

		private void updateTrainerCheckBox() 
		{
			// Sets IsTrainer for everyone who is the default trainer of any course, imported or
			// not. It never clears the flag. The quoted identifiers keep the names' exact case.
			string sqlCommand = "UPDATE \"Personnel\" personnel1 SET personnel1.\"IsTrainer\"  = 1 " +
				"WHERE ((SELECT COUNT(\"CourseID\") FROM \"Courses\" WHERE \"Courses\".\"DefaultTrainer_ID\" = personnel1.\"PersonnelID\") >0);";
			SchemaVersion.RunSqlCommand(sqlCommand);
		}

		#region Properties

		string sourceFileErrors;
		public string SourceFileErrors {
			get { return sourceFileErrors; }
			set { sourceFileErrors = value; }
		}

		Hashtable sourceFileWarnings;
		public Hashtable SourceFileWarnings {			
			get {
				// Reading never returns null. A null set is replaced by an empty table on the next
				// read.
				if(sourceFileWarnings == null) {
					sourceFileWarnings = new Hashtable();
				}

				return sourceFileWarnings;
			}
			set { sourceFileWarnings = value; }
		}

		string sourceFileWarningsDetail;
		public string SourceFileWarningsDetail {			
			get { return sourceFileWarningsDetail; }
			set { sourceFileWarningsDetail = value; }			
		}

		bool updateMatchingRecords;

		#endregion


		#region Event Handlers
		/// <summary>
		/// When a field is skipped by the base class, raise the event to this class
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BusinessEntityImporterBase_FieldSkipped(object sender, EventArgs e)
		{
			// Re-raised with a null sender, so the base class's sender and arguments are not
			// passed on.
			if(this.FieldSkipped != null) {
				this.FieldSkipped(null, null);
			}

		}
		#endregion
	}

}

using System;
using System.Collections;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;


namespace TelreRo.TrainingManager.BLL
{
	public class ImportTemplateItems : _ImportTemplateItems
	{
        public ImportTemplateItems()
		{
            // Every instance reads from the shared application database before any load.
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }	
  
        /// <summary>
        /// Save the mappings between source and destination columns for this
        /// import template.
        /// </summary>
        /// <param name="sourceColumns">An ArrayList of source columns, most likely list of strings.</param>
        /// <param name="destinationColumns">An ArrayList of destination columns,
        /// most likely a list of DestinationFieldInfo objects.</param>
        /// <param name="importTemplateID">ID of the Import Template being saved.</param>
        public static void SaveFieldMapping(ArrayList sourceColumns, ArrayList destinationColumns, int importTemplateID)
        {
            // Columns are paired by index. Unequal counts would misalign the mappings, so this is
            // checked before anything is deleted.
            if (sourceColumns.Count != destinationColumns.Count)
            {
                throw new Exception("Source and destination column counts are not equal.");
            }

            // Old mappings are removed first, so the saved set replaces the old one rather than
            // adding to it. The delete is saved on its own, so if the later save fails the
            // template is left with no mappings.
            deleteImportTemplateItems(importTemplateID);

            ImportTemplateItems items = new ImportTemplateItems();
            for (int i = 0; i < sourceColumns.Count; i++)
            {
                items.AddNew();
                items.ImportTemplate_ID = importTemplateID;
                items.ImportFieldName = Convert.ToString(sourceColumns[i]);
                // Each destination entry must be a DestinationFieldInfo. Any other type throws
                // InvalidCastException after the old mappings are already gone.
                items.SystemFieldName = Convert.ToString(
                    ((DestinationFieldInfo)destinationColumns[i]).FieldName);
            }

            items.Save();
        }

        /// <summary>
        /// Delete any existing field mappings for this import template.
        /// </summary>
        /// <param name="templateID"></param>
        private static void deleteImportTemplateItems(int templateID)
        {
            ImportTemplateItems items = new ImportTemplateItems();
            items.Where.ImportTemplate_ID.Value = templateID;
            items.Where.ImportTemplate_ID.Operator = WhereParameter.Operand.Equal;
            items.Query.Load();

            // Without this guard, the do-while would mark a row on an empty result.
            if (items.RowCount > 0)
            {
                do
                {
                    items.MarkAsDeleted();
                }
                while (items.MoveNext());
            }

            items.Save();
        }
	}
}

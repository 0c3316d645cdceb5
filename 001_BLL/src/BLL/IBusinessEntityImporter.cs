namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Imports the records of a source file into business entities.
	/// </summary>
	public interface IBusinessEntityImporter
	{
		/// <summary>
		/// Imports every record of the source file.
		/// </summary>
		void BeginImporting();

		/// <summary>
		/// Checks the source file for problems that would make the import fail.
		/// </summary>
		bool CheckSourceFile();
	}
}

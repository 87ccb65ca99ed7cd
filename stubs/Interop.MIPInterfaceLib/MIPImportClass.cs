// Stand-in for Interop.MIPInterfaceLib (the Sage MIP Fund Accounting workstation's COM import component): the
// import class that NORDABEX.UMS.Sage.MIPInterface.MIPImport calls. No MIP workstation is installed here, so the
// ProgID lookup the module makes first finds nothing; called anyway, the class lists no databases and reports no
// events.
namespace MIPInterfaceLib
{
	public class MIPImportClass
	{
		/// <summary>The MIP databases as object[]; none without a workstation.</summary>
		public void MIPDatabases(ref object Databases, ref object Events)
		{
			Databases = null;
			Events = null;
		}

		public void MIPLogon(string Server, string UserName, string Password, string Database, ref object Events)
		{
			Events = null;
		}

		public void MIPImport(string DefinitionFile, ref object Events)
		{
			Events = null;
		}

		public void MIPImportNew(string DefinitionFile, string ImportFile, ref object Events)
		{
			Events = null;
		}

		public void MIPLogoff() { }
	}
}

/*
 * Pairs a database server name with a database name; the parameterless constructor leaves both
 * null.
 */
namespace NORDABEX.UMS.Shared.Deployment.Models {
    public class DatabaseModel
    {
        public DatabaseModel() {}

        public DatabaseModel(string databaseServer, string databaseName) {
            DatabaseServer = databaseServer;
            DatabaseName = databaseName;
        }

        public string DatabaseServer { get; set; }
        public string DatabaseName { get; set; }
    }
}

/*
 * Exposes a stored procedure model's ID, name and qualified name as read-only properties, each
 * read from the model on every access.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange
{
    public class SqlStoredProceduresViewModel : ViewModelBase<SqlStoredProcedure>
    {
        public SqlStoredProceduresViewModel(SqlStoredProcedure model) : base(model)
        {
        }

        public int SqlStoredProcedureID => Model.StoredProcedureID;

        public string StoredProcedureName => Model.Name;

        public string QualifiedName => Model.QualifiedName;
    }
}

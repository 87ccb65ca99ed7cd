/*
 * Holds one stored procedure parameter for editing: the name and type are fixed at construction,
 * while the value and the null flag can be changed and report their changes.
 */
namespace NORDABEX.UMS.Client.ViewModels.FileExchange
{
    public class SqlStoredProcedureParamViewModel : ViewModelBase
    {
        private string _name;
        private string _type;
        private string _value;
        /// <summary>
        /// Kept apart from the value, so a parameter can be marked null without clearing the text
        /// entered for it.
        /// </summary>
        private bool _isNullParam;

        public SqlStoredProcedureParamViewModel(string name, string type, string value, bool isNullParam)
        {
            _name = name;
            _type = type;
            _value = value;
            _isNullParam = isNullParam;
        }

        public string Name => _name;

        public string Type => _type;

        public string Value
        {
            get { return _value; }
            set
            {
                // Strings are compared by content, so assigning equal text raises no notification.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        public bool IsNullParam
        {
            get { return _isNullParam; }
            set
            {
                if (_isNullParam != value)
                {
                    _isNullParam = value;
                    OnPropertyChanged("IsNullParam");
                }
            }
        }
    }
}

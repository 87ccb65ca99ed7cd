/*
 * Base for scheduled-task view models, each giving a type id and serializing its settings.
 */
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public abstract class ScheduledTaskViewModelBase : ViewModelBase
    {
        public virtual int FileExchangeTypeId { get; protected set; }

        public abstract string Serialize();
    }
}

/*
 * Static checks over message-template merge fields: whether a field is an alias, whether a message
 * uses only permitted merge fields, and which fields every given communication template shares.
 */
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Collections.Generic;
using System.Linq;
using static NORDABEX.UMS.Shared.Models.ModelBase;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS
{
	public static class MergeFieldHelper
	{
		public static bool MergeFieldIsAlias(MessageTemplateMergeField messageTemplateMergeField)
		{
			if (messageTemplateMergeField == null)
			{
				return false;
			}

			return messageTemplateMergeField.AssocMessageTemplateMergeFieldCoreID.HasValue;
		}

		public static bool OnlyValidMergeFieldsUsed(string message, IEnumerable<MessageTemplateMergeField> validMergeFields)
		{
			if (!message.HasMergeFields())
			{
				return true;
			}

			// A message that does contain merge fields fails when the permitted list is null or
			// empty.
			if (validMergeFields?.Any() != true)
			{
				return false;
			}

			// Fails when a known field's text appears in the message but no permitted entry's ID
			// equals that field's enum value.
			return !DescriptiveEnum<MergeField>.Entries.Any(kv => message.ContainsMergeField(kv.Value) && !validMergeFields.Any(mtmf => mtmf.MessageTemplateMergeFieldID == (int)kv.Key));
		}

		public static IEnumerable<MessageTemplateMergeField> CollectMessageTemplateMergeFields(IEnumerable<CommunicationPreferenceMessageTemplate> communicationPreferenceMessageTemplates)
		{
			if (communicationPreferenceMessageTemplates?.Any() != true)
			{
				return Enumerable.Empty<MessageTemplateMergeField>();
			}

			var idComparer = new ModelIDComparer<MessageTemplateMergeField>();
			var sets = communicationPreferenceMessageTemplates.Select(cpmt =>
				cpmt?.Activity?.MessageTemplateMergeFieldCommunicationActivities?.Select(mtmfca => mtmfca.MessageTemplateMergeField)
				?? Enumerable.Empty<MessageTemplateMergeField>());

			// Intersects by ID, so only fields shared by every template remain: IDs {1,2,3} and
			// {2,3,4} give {2,3}.
			return sets.Skip(1).Aggregate(
				new HashSet<MessageTemplateMergeField>(sets.First(), idComparer),
				(a, s) => {
					a.IntersectWith(s);
					return a; })
				.OrderBy(mtmf => mtmf.FieldName);
		}
	}
}

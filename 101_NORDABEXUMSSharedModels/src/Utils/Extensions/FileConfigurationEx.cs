/*
 * Resets a FileConfig graph so it carries no stored identity: keys become 0, row versions become
 * empty arrays, IsSystem becomes false and section parent links become null. SanitizeModel handles
 * the config, its preprocessors and its AMR settings. It then walks the section tree with an
 * explicit stack, passing each popped section to SanitizeConfigSection. That method clears the
 * section and its fields and pushes the section's children. A null config does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Shared.Models.FileConfiguration;

namespace NORDABEX.UMS.Shared.Models.Utils.Extensions
{
    public static class FileConfigurationEx
    {
        public static void SanitizeModel(this FileConfig config)
        {
            if (config == null)
                return;

            config.FileConfigID = 0;
            config.IsSystem = false;
            config.RowVersion = new byte[] {};

            if (config.ConfigPreprocessors?.Any() == true)
            {
                foreach (var preprocessor in config.ConfigPreprocessors)
                {
                    preprocessor.ConfigPreprocessorID = 0;
                    preprocessor.FileConfigID = 0;
                    preprocessor.RowVersion = new byte[] {};
                }
            }

            if (config.AmrFileConfig != null)
            {
                config.AmrFileConfig.FileConfigID = 0;
                config.AmrFileConfig.AmrFileConfigID = 0;
                config.AmrFileConfig.RowVersion = new byte[] {};
            }

            // The stack is seeded with the root even when it is null; the null is popped and
            // skipped. Example: a root with children A and B pushes A and then B, so B is handled
            // before A, which does not change the result.
            var sectionsStack = new Stack<FileConfigSection>(new[] {config.RootFileConfigSection});

            while (sectionsStack.Any())
            {
                SanitizeConfigSection(sectionsStack.Pop(), sectionsStack);
            }
        }

        private static void SanitizeConfigSection(this FileConfigSection section
            , Stack<FileConfigSection> sectionsStack)
        {
            if (section == null)
                return;

            section.FileConfigSectionID = 0;
            section.ParentSectionID = null;
            section.FileConfigID = 0;
            section.RowVersion = new byte[] {};

            if (section.FileConfigFields?.Any() == true)
            {
                foreach (var field in section.FileConfigFields)
                {
                    field.FileConfigSectionID = 0;
                    field.FileConfigFieldID = 0;
                    field.RowVersion = new byte[] {};
                }
            }

            if (section.ChildSections?.Any() == true)
                foreach (var childSection in section.ChildSections)
                {
                    sectionsStack.Push(childSection);
                }
        }
    }
}

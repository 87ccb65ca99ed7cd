/*
 * Reads a file into records of T with a FileHelpers engine and converts each record into a
 * ModelCollection of U; SkipFirstNLines must be called before reading.
 */
namespace NORDABEX.UMS.SDK.Common.Utils {
    using System;
    using System.Linq;
    using NORDABEX.UMS.Shared.Models;
    using FileHelpers;
    using FileHelpers.Events;

    public class FileReader<T> where T : class {
        FileHelperEngine<T> engine;
        readonly string fileName;
        public FileReader(string fileName) {
            engine = new FileHelperEngine<T>();
            this.fileName = fileName;          
        }

        /// <summary>
        /// Records whose line number is at most numberOfLines are skipped; each call adds another
        /// handler.
        /// </summary>
        public FileReader<T> SkipFirstNLines(int numberOfLines) {
            if (engine != null) {
                engine.BeforeReadRecord += (e, args) => {
                    if (args.LineNumber <= numberOfLines) {
                        args.SkipThisRecord = true;
                    }
                };
            }
            return this;
        }

        public ModelCollection<U> ReadAndBuildModels<U>(Func<T, U> conversionFunc) {
            // The file is read again on every call, and a null result yields an empty collection.
            var extradata = engine?.ReadFile(fileName)?.Select(conversionFunc)?.ToModelCollection();
            return extradata ?? new ModelCollection<U>();
        }

    }
}

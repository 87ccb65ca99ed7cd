/*
 * Finds the CLI header of a .NET PE image and reports its platform from the optional-header kind,
 * the machine field and the CLR flags, without loading the assembly. ReadAssemblyMetadata walks
 * the file in order: the DOS signature, the PE signature it points to, the COFF fields, the
 * optional header's magic and CLI data directory, then the section table. The section table turns
 * the CLI header's RVA into a file offset. Any failed check raises BadImageFormatException, and
 * the file is closed on every path.
 */
using System;
using System.IO;
using System.Reflection;

namespace Nordabex.Shared.Utilities
{
    /// <summary>
    /// Reads the platform a .NET executable runs as from its PE header and CLR header flags, the way
    /// CorFlags reports it, without loading the assembly.
    /// </summary>
    public static class CorFlagsReader
    {
        /// <summary>
        /// Bit in the CLI header flags; on a PE32 image it alone separates X86 from MSIL.
        /// </summary>
        private const int ComImageFlags32BitRequired = 0x00000002;

        /// <summary>
        /// What the headers tell of one assembly file.
        /// </summary>
        public class AssemblyMetadata
        {
            public ProcessorArchitecture ProcessorArchitecture { get; internal set; }
            public bool IsPe32Plus { get; internal set; }
            public int CorFlags { get; internal set; }
        }

        public static AssemblyMetadata ReadAssemblyMetadata(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                var stream = reader.BaseStream;
                if (reader.ReadUInt16() != 0x5A4D) throw new BadImageFormatException("No DOS header", path);
                stream.Position = 0x3C;
                // Offset 0x3C holds the 32-bit file position of the PE signature, so the value
                // read there becomes the new stream position.
                stream.Position = reader.ReadInt32();
                if (reader.ReadUInt32() != 0x00004550) throw new BadImageFormatException("No PE header", path);

                ushort machine = reader.ReadUInt16();
                ushort sectionCount = reader.ReadUInt16();
                // Skips the 12 bytes of timestamp, symbol table pointer and symbol count.
                stream.Position += 12;
                ushort optionalHeaderSize = reader.ReadUInt16();
                // Skips the 2-byte characteristics so the stream lands on the optional header's
                // magic.
                stream.Position += 2;

                long optionalHeader = stream.Position;
                bool pe32Plus = reader.ReadUInt16() == 0x20B;
                // The CLI header is data directory 14; the directories start at 96 (PE32) or 112 (PE32+).
                stream.Position = optionalHeader + (pe32Plus ? 112 : 96) + 14 * 8;
                uint cliRva = reader.ReadUInt32();
                if (cliRva == 0) throw new BadImageFormatException("Not a .NET assembly", path);

                stream.Position = optionalHeader + optionalHeaderSize;
                long cliOffset = -1;
                for (int i = 0; i < sectionCount && cliOffset < 0; i++)
                {
                    // Section headers are 40 bytes each, and +8 skips the name to reach the
                    // virtual size.
                    stream.Position = optionalHeader + optionalHeaderSize + i * 40 + 8;
                    uint virtualSize = reader.ReadUInt32();
                    uint virtualAddress = reader.ReadUInt32();
                    uint rawSize = reader.ReadUInt32();
                    uint rawPointer = reader.ReadUInt32();
                    // Uses the larger of virtual and raw size. Example: cliRva 0x2008 in a section
                    // at 0x2000 with raw pointer 0x400 gives file offset 0x408.
                    if (cliRva >= virtualAddress && cliRva < virtualAddress + Math.Max(virtualSize, rawSize))
                    {
                        cliOffset = rawPointer + (cliRva - virtualAddress);
                    }
                }
                if (cliOffset < 0) throw new BadImageFormatException("CLI header outside the sections", path);

                // Flags follow cb, the runtime version, the metadata directory.
                stream.Position = cliOffset + 16;
                int flags = reader.ReadInt32();

                var metadata = new AssemblyMetadata { IsPe32Plus = pe32Plus, CorFlags = flags };
                // PE32+ maps to IA64 or Amd64 by machine alone, and only PE32 consults the
                // 32-bit-required flag.
                if (pe32Plus)
                {
                    metadata.ProcessorArchitecture = machine == 0x0200 ? ProcessorArchitecture.IA64 : ProcessorArchitecture.Amd64;
                }
                else
                {
                    metadata.ProcessorArchitecture = (flags & ComImageFlags32BitRequired) != 0 ? ProcessorArchitecture.X86 : ProcessorArchitecture.MSIL;
                }
                return metadata;
            }
        }
    }
}

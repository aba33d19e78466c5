/*
 * Reads an archive appended to the running executable and serves its files as streams, or else
 * serves loose files beside the executable. init must run first: it checks a marker in the last
 * four bytes, reads a table of entries, then reads each entry's content in table order and
 * inflates the ones stored compressed. getStreamForFilename and getOffsetForFilename search the
 * static list that init fills. While that list is null, only getStreamForFilename reads from disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace DemoEditor
{
    /// <summary>
    /// One archive entry as read from the table; data is filled in afterwards by the second pass of
    /// init.
    /// </summary>
    class FileEntry
    {
        public string filename;
        /// <summary>
        /// Position value from the table; init reads contents in sequence and uses offsets only to
        /// size compressed entries, as the gap to the next entry's offset.
        /// </summary>
        public uint offset;
        /// <summary>
        /// Positive means stored raw with that many bytes. Zero or negative means deflated, with
        /// the inflated size as the negated value, e.g. -4096 yields a 4096-byte array.
        /// </summary>
        public Int32 length;
        public byte[] data;
    }

    class FileSystem
    {
        /// <summary>
        /// Compared with the last four bytes of the executable, read little-endian; any other value
        /// leaves files null, so lookups go to disk.
        /// </summary>
        public static uint fullExeFlag = 0x37333331;
        /// <summary>
        /// Null until init finds the marker; after an exception inside init it can hold only the
        /// entries read before the failure.
        /// </summary>
        static List<FileEntry> files = null;
        public static List<FileEntry> Files { get { return files; } }

        static public void init()
        {
            Helper.verboseLine("Checking " + System.Windows.Forms.Application.ExecutablePath);
            try
            {
                FileStream code = new FileStream(System.Windows.Forms.Application.ExecutablePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader reader = new BinaryReader(code);

                // The trailer is 12 bytes: table offset, entry count, then the marker in the last
                // four.
                code.Seek(-4, SeekOrigin.End);
                uint currentFlag = reader.ReadUInt32();

                // are we full executable or dev?
                if (currentFlag == fullExeFlag)
                {
                    Helper.verboseLine("Packed format");

                    // read file table
                    code.Seek(-12, SeekOrigin.End);
                    uint offset = reader.ReadUInt32();
                    uint numberOfFiles = reader.ReadUInt32(); Helper.verboseLine("   "+numberOfFiles + " files starting at " + offset);

                    code.Seek(offset, SeekOrigin.Begin);

                    files = new List<FileEntry>();

                    FileEntry fentry = null;
                    for (uint i = 0; i < numberOfFiles; i++)
                    {
                        fentry = new FileEntry();
                        fentry.offset = reader.ReadUInt32();
                        fentry.length = reader.ReadInt32();
                        // ReadString reads a length-prefixed string, so names have no fixed width.
                        fentry.filename = reader.ReadString();

                        Helper.verboseLine("   " + i + ": " + fentry.filename + " @ " + fentry.offset + " len " + fentry.length);
                        files.Add(fentry);
                    }

                    // Contents follow the table back to back in the same order, so this pass reads
                    // on from where the table ended without seeking.
                    for (int i = 0; i < numberOfFiles; i++)
                    {
                        if (files[i].length > 0) // uncompressed
                        {
                            files[i].data = reader.ReadBytes(files[i].length);
                            Helper.verboseLine("Reading " + files[i].filename + " from " + files[i].offset + " with length " + files[i].length + " uncompressed");
                        }
                        else
                        {

                            byte[] data;
                            if (i == numberOfFiles-1)
                            {
                                // The last compressed entry runs up to the 12-byte trailer, e.g. a
                                // 5000-byte file with the reader at 4700 gives 5000 - 4700 - 12 =
                                // 288 bytes.
                                data = reader.ReadBytes((int)(code.Length - code.Position - 12));
                            }
                            else
                            {
                                // Other compressed entries take the gap between consecutive
                                // offsets, e.g. offsets 1000 and 1450 give 450 bytes, so offsets
                                // must ascend and match where the contents actually lie.
                                data = reader.ReadBytes((int)(files[i + 1].offset - files[i].offset));
                            }

                            MemoryStream memStream = new MemoryStream(data);
                            DeflateStream compStream = new DeflateStream(memStream, CompressionMode.Decompress);

                            files[i].data = new byte[-files[i].length];
                            // One Read may return less than asked, so it is repeated until the whole
                            // content is in or the data ends; len is only logged.
                            int len = 0, got;
                            while (len < -files[i].length && (got = compStream.Read(files[i].data, len, -files[i].length - len)) > 0)
                                len += got;

                            Helper.verboseLine("Reading " + files[i].filename + " from " + files[i].offset + " with length " + memStream.Length+ " compressed, new length="+len);
                            compStream.Close();
                            compStream.Dispose();
                            memStream.Close();
                            memStream.Dispose();

                        }
                    }
                }

                reader.Close();
                code.Close();
            }
            catch (Exception e)
            {
                // Any failure is only logged, and the program goes on with whatever files holds.
                Helper.verboseLine(e.ToString());
            }
        }

        static public Stream getStreamForFilename(string filename)
        {
            if (filename == "") return null;

            // A doubled data prefix is collapsed by dropping its first five characters:
            // data\data\a.fx becomes data\a.fx.
            if (filename.Length > 10 && filename.Substring(0, 10).CompareTo("data\\data\\") == 0)
            {
                filename = filename.Substring(5);
            }

            Stream filestream;
            // Once the archive is loaded, names resolve only from it; a miss returns null and the
            // disk is not tried.
            if (files != null)
            {
                // A leading asterisk switches to a suffix match on the rest of the name, and the
                // first entry in table order that ends with it wins, e.g. *common.inc matches
                // shaders\common.inc.
                if (filename[0] == '*')
                {
                    // massive hack to accelerate shader inc searching => search first character

                    foreach (FileEntry fentry in files)
                    {
                        if (fentry.filename.EndsWith(filename.Substring(1)))
                        {
                            Helper.verboseLine("   found " + fentry.filename + " @ " + fentry.offset + " len " + fentry.length);
                            return new MemoryStream(fentry.data);
                        }
                    }
                }
                else
                {
                    foreach (FileEntry fentry in files)
                    {
                        if (fentry.filename.CompareTo(filename) == 0)
                        {
                            Helper.verboseLine("   found " + fentry.filename + " @ " + fentry.offset + " len " + fentry.length);
                            return new MemoryStream(fentry.data);
                        }
                    }
                }

                return null;
            }

            try
            {
                // Without an archive, the name is taken relative to the executable's folder, and
                // any open failure yields null.
                filestream = new FileStream(System.Windows.Forms.Application.StartupPath + "\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch (Exception e)
            {
                filestream = null;
            }
            return filestream;

        }
        /// <summary>
        /// Resolves a name by the same rules as getStreamForFilename but returns the entry's table
        /// offset. 0 stands for an empty name, no match or no loaded archive, so it cannot be told
        /// apart from an entry at offset 0.
        /// </summary>
        static public uint getOffsetForFilename(string filename)
        {
            if (filename == "") return 0;

            if (filename.Length > 10 && filename.Substring(0, 10).CompareTo("data\\data\\") == 0)
            {
                filename = filename.Substring(5);
            }

            if (files != null)
            {
                if (filename[0] == '*')
                {
                    foreach (FileEntry fentry in files)
                    {
                        if (fentry.filename.EndsWith(filename.Substring(1)))
                        {
                            return fentry.offset;
                        }
                    }
                }
                else
                {
                    foreach (FileEntry fentry in files)
                    {
                        if (fentry.filename.CompareTo(filename) == 0)
                        {
                            return fentry.offset;
                        }
                    }
                }

                return 0;
            }
            return 0;

        }

    }
}

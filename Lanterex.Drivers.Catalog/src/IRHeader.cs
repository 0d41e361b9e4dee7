/*
 * Reads a header block from an IR load file or stream into an ordered list of function names.
 * Other user-defined entries, either typed strings or raw data of type 0xff, go into a separate
 * list. Unmarshal first reads a table of functionCount+1 16-bit offsets, each relative to its own
 * slot. Consecutive offsets give each name's start and length, and the last offset points at a run
 * of length-prefixed misc tags, read until a tag of zero or too-short length. The two Unmarshal
 * overloads and the two stream-reading AddMiscTag overloads repeat the same logic for the two
 * source types, and each block read is preceded by seeding the stream with the low byte of that
 * block's offset.
 */
using System;
using System.Collections.Generic;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// The list itself holds function names in table order, so a name's index is its function
    /// position; an absent name is stored as an empty string rather than skipped.
    /// </summary>
    [Serializable()]
    public class IRHeader : List<String>
    {
        /// <summary>
        /// 1 by default and after a successful Unmarshal; 0 when Unmarshal rejected its function
        /// count. Copy carries it over from the source.
        /// </summary>
        private int isValid;

        // This reperesents data other than the function names
        // Desciptions, Learn strings and other blocks which a user defines
        // there doesn't seem to have any need to read these unless a text equivalent
        // translation dlls have been loaded.
        private List<IRHeaderEntry> mMiscData;

        public IRHeader()
        {
            isValid = 1;
            mMiscData = new List<IRHeaderEntry>();
        }

        public IRHeader(IPLIrLoadFile stream, int functionCount, int seed) : this()
        {
            Unmarshal(stream, functionCount, seed);
        }

        public IRHeader(IPLIrLoadStream stream, int functionCount, int seed) : this()
        {
            Unmarshal(stream, functionCount, seed);
        }

        public IRHeader(IRHeader source) : this()
        {
            Copy(source);
        }

        /// <summary>
        /// Shallow copy of the IRHeader class
        /// </summary>
        /// <param name="source"></param>
        private void Copy(IRHeader source)
        {
            // Without this check, copying onto itself would clear the list first and then find
            // nothing left to copy.
            if (source.Equals(this))
                return;

            this.RemoveAll();

            if (source.Count > 0)
            {
                for (int i = 0; i < source.Count; i++)
                {
                    if (source[i] != null)
                    {
                        // Null names in the source are skipped, so the copy can have fewer entries
                        // and shifted indexes.
                        AddFunctionTag(source[i]);
                    }
                }
            }

            if (source.mMiscData != null)
            {
                for (int i = 0; i < source.mMiscData.Count; i++)
                {
                    IRHeaderEntry pc = source.mMiscData[i];
                    if (pc != null)
                    {
                        // The entry's ID and data bytes are copied as they are.
                        mMiscData.Add(new IRHeaderEntry(pc));
                    }
                }
            }
            isValid = source.isValid;
        }

        public int Unmarshal(IPLIrLoadStream stream, int functionCount, int seed)
        {
            // Earlier contents are dropped even when the count check below then rejects the call,
            // leaving an empty header with IsValid 0.
            this.RemoveAll();
            isValid = 1;
            byte[] qBuff = null;
            byte[] startBuffer = new byte[514];
            char[] offsetBuffer = new char[257];
            // The offset table has functionCount+1 slots and must fit the 257-slot buffer, so
            // counts from 0 to 256 are accepted.
            if (functionCount < 0 || functionCount >= offsetBuffer.Length)
            {
                isValid = 0;
                return (isValid);
            }
            int pos = (int)stream.QueryPosition();
            stream.Read(startBuffer, (functionCount + 1) * 2);
            // The 514 read bytes are reinterpreted as 257 16-bit values; slots past the
            // functionCount+1 read from the stream stay zero because the buffer is freshly
            // allocated.
            System.Buffer.BlockCopy(startBuffer, 0, offsetBuffer, 0, startBuffer.Length);

            int i;
            int offset0, offset1, tempNameLength, tempBuffSize;
            String tagname;
            for (i = 0; i < functionCount; i++)
            {
                System.Buffer.BlockCopy(startBuffer, 0, offsetBuffer, 0, startBuffer.Length);
                offset0 = Utility.IPLIrReverseByteOrder(offsetBuffer[i]);
                offset1 = Utility.IPLIrReverseByteOrder(offsetBuffer[i + 1]);
                // Each offset is measured from its own slot, so the name ends where the next
                // slot's target starts. With offset0 = 10 and offset1 = 14 the name starts at
                // pos+i*2+10, the next at pos+(i+1)*2+14, giving 14-10+2 = 6 bytes.
                tempNameLength = offset1 - offset0 + 2;

                if (tempNameLength < 0)
                {
                    tempNameLength = 0x00;
                }

                // One extra byte beyond the name stays zero, so the bytes handed to the string
                // conversion are always followed by a terminator.
                tempBuffSize = tempNameLength + 1;

                qBuff = new byte[tempBuffSize];

                // offset1 equal to offset0-2 means both slots point at the same byte, a
                // zero-length name; an empty string is added so later indexes keep their
                // positions.
                if (offset1 != offset0 - 2)
                {
                    stream.SetPosition(pos + i * 2 + offset0);
                    stream.Seed(offset0 & 0x00ff);
                    Utility.MemSet(ref qBuff, tempNameLength, 0);
                    stream.Read(qBuff, tempNameLength);
                    
                    tagname = Utility.ConvertByteArrayToString(qBuff);
                    AddFunctionTag((String) tagname);
                }
                else
                {
                   AddFunctionTag("");
                }
            }

            // read in those tags whch aren't functions
            int garbageOffset = Utility.IPLIrReverseByteOrder(offsetBuffer[functionCount]);
            if (garbageOffset > 0)
            {
                stream.SetPosition(pos + (functionCount * 2) + garbageOffset);
                stream.Seed(garbageOffset & 0x00ff);
                while (this.AddMiscTag(stream) != 0) ;
            }
            return (isValid);
        }

        public int Unmarshal(IPLIrLoadFile stream, int functionCount, int seed)
        {
            this.RemoveAll();
            isValid = 1;
            byte[] qBuff = null;
            byte[] startBuffer = new byte[514];
            char[] offsetBuffer = new char[257];
            if (functionCount < 0 || functionCount >= offsetBuffer.Length)
            {
                isValid = 0;
                return (isValid);
            }
            int pos = (int)stream.QueryPosition();
            stream.Read(startBuffer, (functionCount + 1) * 2);
            System.Buffer.BlockCopy(startBuffer, 0, offsetBuffer, 0, startBuffer.Length);

            int i;
            int offset0, offset1, tempNameLength, tempBuffSize;
            String tagname;
            for (i = 0; i < functionCount; i++)
            {
                System.Buffer.BlockCopy(startBuffer, 0, offsetBuffer, 0, startBuffer.Length);
                offset0 = Utility.IPLIrReverseByteOrder(offsetBuffer[i]);
                offset1 = Utility.IPLIrReverseByteOrder(offsetBuffer[i + 1]);
                tempNameLength = offset1 - offset0 + 2;

                if (tempNameLength < 0)
                {
                    tempNameLength = 0x00;
                }

                tempBuffSize = tempNameLength + 1;

                qBuff = new byte[tempBuffSize];

                if (offset1 != offset0 - 2)
                {
                    stream.SetPosition(pos + i * 2 + offset0);
                    stream.Seed(offset0 & 0x00ff);
                    Utility.MemSet(ref qBuff, tempNameLength, 0);
                    stream.Read(qBuff, tempNameLength);

                    tagname = Utility.ConvertByteArrayToString(qBuff);
                    AddFunctionTag((String)tagname);
                }
                else
                {
                    AddFunctionTag("");
                }
            }

            // read in those tags whch aren't functions
            int garbageOffset = Utility.IPLIrReverseByteOrder(offsetBuffer[functionCount]);
            if (garbageOffset > 0)
            {
                stream.SetPosition(pos + (functionCount * 2) + garbageOffset);
                stream.Seed(garbageOffset & 0x00ff);
                while (this.AddMiscTag(stream) != 0) ;
            }
            return (isValid);
        }

        /// <summary>
        /// Returns the index the name was stored at, which is the count before adding.
        /// </summary>
        private int AddFunctionTag(String strName)
        {
            int z = -1;
            z = Count;
            this.Add(strName);
            return z;
        }

        /// <summary>
        /// Reads length bytes and stores them as a zero-terminated string. When length is 0 or
        /// less, nothing is read or added and -1 is returned.
        /// </summary>
        private int AddFunctionTag(int length, IPLIrLoadFile stream)
        {
            int z = -1;
            if (length > 0)
            {
                byte[] m = new byte[length + 1];
                z = Count;
                stream.Read(m, length);
                m[length] = 0x00;
                this.Add(Utility.ConvertByteArrayToString(m));
            }
            return z;
        }

        private int AddFunctionTag(IRFunctions pFcn)
        {
            return AddFunctionTag(pFcn.FunctionName);
        }

        /// <summary>
        /// Returns 1 once the entry is added; the caller's read loop continues while this is
        /// nonzero.
        /// </summary>
        private int AddMiscTag(int type, byte[] strName)
        {
            IRHeaderEntry pC = new IRHeaderEntry(type, strName);
            if (pC != null)
            {
                mMiscData.Add(pC);
                return 1;
            }
            return 0;
        }

        private int AddMiscTag(int type, int length, byte[] strName)
        {
            IRHeaderEntry pC = new IRHeaderEntry(type, length, strName);
            if (pC != null)
            {
                mMiscData.Add(pC);
                return 1;
            }
            return 0;

        }

        /// <summary>
        /// A tag is a length value, a type value, then the payload, with the length counting the
        /// two header values. A length of 7 gives 5 payload bytes. A zero length, or a length of 2
        /// or less, adds nothing and returns 0, which ends the read loop in Unmarshal.
        /// </summary>
        private int AddMiscTag(IPLIrLoadStream pStream)
        {
            int z = 0;
            int start = (int)pStream.QueryPosition();
            int tagLength = pStream.Read();
            if (tagLength != 0)
            {
                int tagType = pStream.Read();
                int length = start + tagLength - (start + 2);
                if (length > 0)
                {
                    // Non-0xff types are treated as text and get a zero terminator; type 0xff
                    // keeps the exact bytes and passes the length explicitly.
                    if (tagType != 0xff)
                    {
                        byte[] tag = new byte[length + 1];
                        pStream.Read(tag, length);
                        tag[length] = 0x00;
                        z = AddMiscTag(tagType, tag);
                    }
                    else
                    {
                        byte[] pData = new byte[length];
                        pStream.Read(pData, length);
                        z = AddMiscTag(tagType, length, pData);
                    }
                }
            }

            return z;
        }

        /// <summary>
        /// Same tag layout and stop rules as the IPLIrLoadStream overload above.
        /// </summary>
        private int AddMiscTag(IPLIrLoadFile pStream)
        {
            int z = 0;
            int start = (int)pStream.QueryPosition();
            int tagLength = pStream.Read();
            if (tagLength != 0)
            {
                int tagType = pStream.Read();
                int length = start + tagLength - (start + 2);
                if (length > 0)
                {
                    if (tagType != 0xff)
                    {
                        byte[] tag = new byte[length + 1];
                        pStream.Read(tag, length);
                        tag[length] = 0x00;
                        z = AddMiscTag(tagType, tag);
                    }
                    else
                    {
                        byte[] pData = new byte[length];
                        pStream.Read(pData, length);
                        z = AddMiscTag(tagType, length, pData);
                    }
                }
            }

            return z;
        }

        /// <summary>
        /// Returns the first entry whose ID matches, or null when none does; later duplicates of
        /// the same ID are never returned.
        /// </summary>
        public IRHeaderEntry GetMiscTag(int miscID)
        {
            IRHeaderEntry retVal = null;

            for (int i = 0; i < mMiscData.Count; i++)
            {
                IRHeaderEntry k = mMiscData[i];
                if (k.QueryId() == miscID)
                {
                    retVal = k;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Null when no entry has that ID, as distinct from an entry whose data is empty.
        /// </summary>
        public String GetMiscTagString(int miscID)
        {
            IRHeaderEntry pHE = GetMiscTag(miscID);
            if (pHE != null)
            {
                return pHE.queryData();
            }
            return null;
        }

        /// <summary>
        /// Clears both the function names and the misc entries; RemoveAllFunctions leaves the misc
        /// entries in place.
        /// </summary>
        public void RemoveAll()
        {
            RemoveAllFunctions();
            if (mMiscData != null) mMiscData.Clear();
        }

        public void RemoveAllFunctions()
        {
            this.Clear();
        }

        /// <summary>
        /// Removes only the first entry with that ID and returns 1, or returns 0 if none matched.
        /// </summary>
        public int RemoveMiscTag(int type)
        {
            for (int k = 0; k < mMiscData.Count; k++)
            {
                if (mMiscData[k].QueryId() == type)
                {
                    mMiscData.RemoveAt(k);
                    return 1;
                }
            }
            return 0;
        }

        private int FunctionCount()
        {
            return (this.Count);
        }

        /// <summary>
        /// Starts at 2 and adds length+2 for each non-empty name, each misc entry's own size plus
        /// 1, and a final 2. For names "AB" and "" with no misc entries this gives 2+4+2 = 8; empty
        /// names add nothing beyond the fixed parts.
        /// </summary>
        public int QueryMarshalSize()
        {
            int total = 2;
            for (int k = 0; k < this.Count; k++)
            {
                String str = this[k];
                if (str.Length > 0)
                {
                    total += str.Length + 2;
                }
            }
            if (mMiscData != null)
            {
                for (int l = 0; l < this.mMiscData.Count; l++)
                {
                    if (this.mMiscData[l] != null)
                    {
                        total += this.mMiscData[l].QueryMarshalSize() + 1;
                    }
                }
            }
            total += 2;
            return total;
        }

        public int IsValid
        {
            get { return isValid; }
        }

    }
}

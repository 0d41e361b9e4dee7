/*
 * Builds a list of IRSubFunction objects read from an IR load source, plus a name, ID, runtime
 * flags and marshalling offset that callers set separately. The two reading constructors, one for
 * IPLIrLoadFile and one for IPLIrLoadStream, run the same steps. They read a sub-function count,
 * read that many offsets, check a marker byte, then seek to each sub-function in turn and let
 * IRSubFunction read from that position.
 */
using System;

namespace Lanterex.Drivers.Catalog
{
    [System.Serializable]
    public class IRFunctions : System.Collections.Generic.List<IRSubFunction>
    {
        string functionName;
        int functionId;
        int marshalNextOffset;
        int runtimeFlags;

        public int RuntimeFlags
        {
            get { return runtimeFlags; }
            set { runtimeFlags = value; }
        }

        public string FunctionName
        {
            get { return functionName; }
            set { functionName = value; }
        }
        /// <summary>
        /// Has the same effect as the FunctionName setter.
        /// </summary>
        public void SetfunctionName(string strName)
        {
            functionName = strName;
        }

        public int FunctionId
        {
            get { return functionId; }
            set { functionId = value; }
        }

        public int MarshalNextOffset
        {
            get { return marshalNextOffset; }
            set { marshalNextOffset = value; }
        }

        public IRFunctions()
        {
            functionName = "";
            functionId = 0;
            runtimeFlags = 0;
            marshalNextOffset = 0;
        }

        public IRFunctions(IPLIrLoadFile stream)
        {
            // Holds at most 256 offsets; a count above 256 throws IndexOutOfRangeException while
            // the table is being read.
            ushort[] cmd_offsets = new ushort[256];
            marshalNextOffset = 0;
            functionName = "";
            functionId = 0;
            runtimeFlags = 0;
            int numSubFunctions = stream.Read();
            // The position just after the count, where the offset table begins; every seek below
            // is computed from it.
            int functionOffset = (int)stream.QueryPosition();
            int i = 0;
            for (i = 0; i < numSubFunctions; i++)
            {
                cmd_offsets[i] = (ushort)stream.ReadBEShort();
            }

            // The byte after the table must equal 85, or construction fails with an exception
            // before any sub-function is read.
            int checksum = stream.Read();
            if (checksum != 85)
            {
                throw new ArgumentNullException("Bad Checksum Function.");
            }

            for (i = 0; i < numSubFunctions; i++)
            {
                int position = cmd_offsets[i];
                // Each offset is relative to its own table entry, which sits at functionOffset +
                // 2i. For example, with the table at 100 and offsets[1] = 40, the seek goes to 100
                // + 2 + 40 = 142.
                stream.SetPosition(position + functionOffset + i * 2);
                // IRSubFunction receives the stream after the seek, so the SetPosition call above
                // must come first.
                IRSubFunction subfunc = new IRSubFunction(stream);
                if (subfunc != null)
                {
                    this.Add(subfunc);
                }
            }
        }
        /// <summary>
        /// Parses exactly as the IPLIrLoadFile constructor does, but reads from an IPLIrLoadStream.
        /// </summary>
        public IRFunctions(IPLIrLoadStream stream)
        {
            ushort[] cmd_offsets = new ushort[256];
            marshalNextOffset = 0;
            functionName = "";
            functionId = 0;
            runtimeFlags = 0;
            int numSubFunctions = stream.Read();
            int functionOffset = (int)stream.QueryPosition();
            int i = 0;
            for (i = 0; i < numSubFunctions; i++)
            {
                cmd_offsets[i] = (ushort)stream.ReadBEShort();
            }

            int checksum = stream.Read();
            if (checksum != 85)
            {
                throw new ArgumentNullException("Bad Checksum Function.");
            }

            for (i = 0; i < numSubFunctions; i++)
            {
                int position = cmd_offsets[i];
                stream.SetPosition(position + functionOffset + i * 2);
                IRSubFunction subfunc = new IRSubFunction(stream);
                if (subfunc != null)
                {
                    this.Add(subfunc);
                }
            }
        }
    }
}

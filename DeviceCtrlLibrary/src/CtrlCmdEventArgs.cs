/*
 * Carries one control command through an event: its name, type, parameter array, response entry, a
 * synchronous flag and a byte-buffer flag, all readable and writable through properties. Equality
 * looks at every field, comparing the parameter arrays element by element, and the == and !=
 * operators handle the null and same-instance cases before deferring to Equals.
 */
using System;

namespace DeviceCtrlLibrary
{
    public class CtrlCmdEventArgs : EventArgs
    {
        CmdName txClass;
        CmdType txType;
        object[] txParams;
        RespEntry respEntry;
        bool sync;
        bool bSendCmdAsByteBuffer;

        /// <summary>
        /// The caller's parameter array is kept by reference, so later changes to that array show
        /// through TxParams and change what Equals sees.
        /// </summary>
        public CtrlCmdEventArgs(CmdName cClass, CmdType cType, object[] objParams, RespEntry respEntry, bool synchronous)
        {
            this.txClass = cClass;
            this.txType = cType;
            this.txParams = objParams;
            this.respEntry = respEntry;
            this.sync = synchronous;
            // Byte-buffer sending always starts off here and can only be switched on afterwards
            // through SendCmdAsByteBuffer.
            this.bSendCmdAsByteBuffer = false;
        }

        public CmdName TxClass
        {
            get { return txClass; }
            set { txClass = value; }
        }

        public CmdType TxType
        {
            get { return txType; }
            set { txType = value; }
        }

        public object[] TxParams
        {
            get { return txParams; }
            set { txParams = value; }
        }

        public RespEntry RespEntry
        {
            get { return respEntry; }
            set { respEntry = value; }
        }

        public bool Sync
        {
            get { return sync; }
            set { sync = value; }
        }

        public bool SendCmdAsByteBuffer
        {
            get { return bSendCmdAsByteBuffer; }
            set { bSendCmdAsByteBuffer = value; }
        }
  
        /// <summary>
        /// Determines if two CtrlCmdEventArgs are the same i.e. all member variables must have the same value
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CtrlCmdEventArgs p = obj as CtrlCmdEventArgs;
            // Casting to object compares the reference directly; using the overloaded == here
            // would call back into Equals.
            if ((object)p == null)
            {
                return false;
            }

            // A null parameter array equals only another null array, so null and an empty array
            // are not equal.
            if (this.txParams == null && p.txParams != null)
            {
                return false;
            }

            if (this.txParams != null && p.txParams == null)
            {
                return false;
            }

            if (this.txParams != null && p.txParams != null)
            {
                if (this.txParams.Length != p.txParams.Length)
                {
                    return false;
                }
                for (int idx = 0; idx < this.txParams.Length; idx ++)
                {
                    // object.Equals defers to each element's own Equals, so a boxed int 5 matches
                    // another boxed int 5 but not a boxed long 5.
                    if (!object.Equals(this.txParams[idx], p.txParams[idx]))
                    {
                        return false;
                    }
                }
            }

            return (this.txClass == p.txClass) && (this.txType == p.txType) && (this.respEntry == p.respEntry) 
                && (this.sync == p.sync) && (this.bSendCmdAsByteBuffer == p.bSendCmdAsByteBuffer);
        }

        public static bool operator == (CtrlCmdEventArgs ctrlCmdEventArgs1, CtrlCmdEventArgs ctrlCmdEventArgs2)
        {
            // If both are null, or both are same instance, return true
            if (System.Object.ReferenceEquals(ctrlCmdEventArgs1, ctrlCmdEventArgs2))
            {
                return true;
            }

            // If  one is null, but not the other, return false 
            if (((object)ctrlCmdEventArgs1 == null) || ((object)ctrlCmdEventArgs2 == null))
            {
                return false;
            }

            return ctrlCmdEventArgs1.Equals(ctrlCmdEventArgs2);
        }

        public static bool operator != (CtrlCmdEventArgs ctrlCmdEventArgs1, CtrlCmdEventArgs ctrlCmdEventArgs2)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(ctrlCmdEventArgs1 == ctrlCmdEventArgs2);
        }
    }
}

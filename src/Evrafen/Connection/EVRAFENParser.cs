using System;
using System.Linq;

namespace Evrafen.Connection
{
    /// <summary>
    /// The class parses the EVRAFEN SIU broadcast protocol.
    /// </summary>
    public class EVRAFENParser : IParser
    {
        /// <summary>State value for waiting to begin processing a records.</summary>
        private    const int START = 1;
        /// <summary>State value for beginning to process a record.</summary>
        private    const int TRIGGER1 = 2;
        /// <summary>State value for beginning to process a record.</summary>
        private    const int TRIGGER2 = 3;
        /// <summary>State value for processing an exception record.</summary>
        private    const int ID_EXCEPTION = 4;
        /// <summary>State value for processing an ID record.</summary>
        private    const int ID = 5;
        /// <summary>State value for processing the first end trigger character.</summary>
        private    const int ENDTRIGGER1 = 6;
        /// <summary>State value for consuming a complete record.</summary>
        private    const int COMPLETE = 7;

        /// <summary>Maximum record length.</summary>
        private    const int MAXRECLEN = 8192;
        
        /// <summary>Record type variable.</summary>
        private    byte   _RecordID;

        /// <summary>Record length variable (inclusive of trigger and checksum).</summary>
        private    uint _RecordLength;

        /// <summary>Output record length variable.</summary>
        private    uint _RecordOutLength;

        /// <summary>Record type property.</summary>
        public byte RecordID
        {
            set { _RecordID = value; }
            get { return _RecordID; }
        }

        /// <summary>Record length property.</summary>
        public uint RecordLength
        {
            set { _RecordLength = value; }
            get { return _RecordLength; }
        }

        /// <summary>Output record length property.</summary>
        public uint RecordOutLength
        {
            set { _RecordOutLength = value; }
            get { return _RecordOutLength; }
        }

        /// <summary>Current state of the parser.</summary>
        private int RecordState = START;

        /// <summary>Buffer containing an input record.</summary>
        public byte[] _RecordData = new byte[MAXRECLEN];
        /// <summary>Buffer containing an input record.</summary>
        public byte[] RecordData
        {
            set { _RecordData = value; }
            get { return _RecordData; }
        }

        /// <summary>Buffer containing am output record.</summary>
        public byte[] _RecordOut = new byte[MAXRECLEN];
        /// <summary>Buffer containing an output record.</summary>
        public byte[] RecordOut
        {
            set { _RecordOut = value; }
            get { return _RecordOut; }
        }

        /// <summary>Record checksum.</summary>
        private    UInt32 cs_count;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EVRAFENParser()
        {
            Reset();
        }

        /// <summary>
        /// Resets the state of the parser.
        /// </summary>
        public void Reset()
        {
            // Going back to START also clears the buffer and length, so the next record always
            // starts filling at index zero.
            RecordState = START;
            RecordLength = 0;

            /* Just clear the array. Could just zero the first byte. */
            for(short i=0; i<MAXRECLEN; i++)
                RecordData[i] = 0;
        }

        /// <summary>
        /// Process the next input.
        /// </summary>
        /// <param name="data"></param>
        /// <returns>Return the success or failure of the input.</returns>
        public int Process(byte data)
        {
            /* Look for the trigger codes. */
            switch (RecordState)
            {
                case START:
                    // A record opens with the two bytes 0x11 0x12. Any other byte in START is
                    // dropped, so noise between records is skipped.
                    if (data == 0x11)
                        RecordState = TRIGGER1;
                    break;
                case TRIGGER1:
                    // If the second opening byte is missing, the parser starts over. That 0x11
                    // byte is not checked again as a possible start.
                    if (data == 0x12)
                        RecordState = TRIGGER2;
                    else
                        RecordState = START;
                    break;
                case TRIGGER2:
                    /* If the record begins with a 0x11, then it may contain an exception. */
                    RecordID = data;
                    // An ID of 0x11 arrives escaped as 0x11 0x14. The ID is already saved, and the
                    // next state only checks the escape byte.
                    if(data == 0x11)
                        RecordState = ID_EXCEPTION;
                    else
                        RecordState = ID;
                    break;
                case ID_EXCEPTION:
                    if(data == 0x14)
                        RecordState = ID;
                    else
                        RecordState = START;
                    /* The record ID was already received. */
                    break;
                case ID:
                    // Inside a record, 0x11 is never plain data. It starts either an escape (0x11
                    // 0x14) or the end marker (0x11 0x13).
                    if (data == 0x11)
                        RecordState = ENDTRIGGER1;
                    else
                    {
                        RecordData[RecordLength++] = data;
                        // A record that fills all MAXRECLEN bytes is dropped, not cut short.
                        // Reaching START resets the buffer, so the next write can never go past
                        // its end.
                        if (RecordLength == MAXRECLEN)
                            RecordState = START;
                    }
                    break;
                case ENDTRIGGER1:
                    /* A 0x11 is sitting in the pipe - it might or might not be an error. */
                    if (data == 0x13)
                    {
                        RecordState = COMPLETE;
                        if (Checksum() != 0)
                            RecordState = START;
                    }
                    else if (data == 0x14)
                    {
                        RecordState = ID;
                        RecordData[RecordLength++] = 0x11;
                        if (RecordLength == MAXRECLEN)
                            RecordState = START;
                    }
                    else
                        RecordState = START;
                    break;
                case COMPLETE:
                    // COMPLETE holds until Reset is called, and every later byte is ignored. The
                    // caller must read RecordData and RecordLength first, then call Reset.
                    break;
            }

            /* As a next step in packet sequence detection we could declare a packet complete if the following character is not  11, but we would
             * still need to go the start state for continued processing. The point is, to avoid potential glitches in the stream all characters
             * should conform to the proper record structure.
             */
            if (RecordState == START)
                /* Go to the start state. */
                Reset();
            // Always returns 0. A finished record is found through RecordComplete, not through
            // this value.
            return 0;
        }

        /// <summary>
        /// Checksum record.
        /// </summary>
        /// <returns></returns>
        private short Checksum()
        {
            // The ID XOR every unescaped data byte must be 0. This means the last data byte is the
            // checksum itself. Example: ID 0x05 with data 0x01 0x04 gives 0x05^0x01^0x04 = 0.
            byte checksum = RecordID;

            for (short i = 0; i < RecordLength; i++)
                checksum ^= RecordData[i];

            if (checksum != 0)
                return -1;
            return 0;
        }
        
        /// <summary>
        /// Did the record complete in the given state?
        /// </summary>
        /// <returns>True indicates record is complete.</returns>
        public bool RecordComplete()
        {
            // True only between the end marker passing its checksum and the next Reset.
            if (RecordState == COMPLETE)
                return true;
            return false;
        }

        /// <summary>
        /// Formatting method.
        /// </summary>
        /// <param name="inrec">Protocol independent from of the data.</param>
        /// <param name="inlen">Length of the protocol independent data.</param>
        /// <remarks>
        /// The output buffer must always be of at least MAXRECLEN.
        /// </remarks>
        public void Format(byte[] inrec, uint inlen)
        {
            // Format adds no ID or checksum of its own. The first byte of inrec becomes the ID
            // when parsed, and inrec must already end with its checksum byte.
            uint outptr = 0;

            // Example: inrec {0x05, 0x11, 0x14} gives 11 12 05 11 14 14 11 13, so RecordOutLength
            // is 8.
            RecordOut[outptr++] = 0x11;
            RecordOut[outptr++] = 0x12;
                        // Every 0x11, including an ID of 0x11, becomes two bytes, so the output
                        // can be as long as 2*inlen+4. For the output to fit MAXRECLEN, inlen must
                        // be at most 4094.
                        for (uint i = 0; i < inlen; i++)
                if (inrec[i] == 0x11)
                {
                    RecordOut[outptr++] = 0x11;
                    RecordOut[outptr++] = 0x14;
                }
                else
                    RecordOut[outptr++] = inrec[i];
            RecordOut[outptr++] = 0x11;
            RecordOut[outptr++] = 0x13;

            // The bytes in RecordOut past RecordOutLength are left from earlier calls and are not
            // part of this record.
            RecordOutLength = outptr;
        }
    }
}

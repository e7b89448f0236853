using System;

namespace EasyLock
{
    /// <summary>
    /// Value type wrapping one byte. A default instance holds 0. Copies are independent, so the
    /// indexer setter only changes the variable it is called on.
    /// </summary>
    public struct BitVector8
    {
        byte cb;

        /// <summary>
        /// For assignment operateion, perform an implicit type 
        /// conversion from BitVector8 to byte
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator byte(EasyLock.BitVector8 bt)
        {
            return bt.Data;
        }
        /// <summary>
        /// Perform an implicit conversion from byte to BitVector8 structure	
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator EasyLock.BitVector8(byte bt)
        {
            // Data has a private setter, so these conversions and the indexer setter are the only
            // ways to put a value in.
            BitVector8 bv = new BitVector8();
            bv.Data = bt;
            return bv;
        }

        /// <summary>
        /// Represents the current BitVector8 data
        /// </summary>
        public byte Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cb;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
            private set
            {
                cb = value;
            }
		
        }
        /// <summary>
        /// Applies a user-defined bit mask to the current value.
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte ApplyMask(byte mask)
        {
            // Returns only the masked bits and leaves Data unchanged.
            return (byte)(this.Data & mask);
        }

        /// <summary>
        /// Bitwise and operator performed with a mask 
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool HasRank(byte mask)
        {
            // True if any bit of the mask is set in Data, not only when all of them are.
            return ((this.Data & mask) > 0);
        }
        /// <summary>
        /// Obrains a value by means of a bit mask formed by two integer indices
        /// forming the mask, the lower one being 0,meanwhile the top one being 7, its used 
        /// for byte type in C#
        /// </summary>        
        public byte this[int start,int end]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	
            get
            {
                // Bit positions are inclusive and must satisfy 0 <= start <= end <= 7. A single
                // bit is start == end.
                if (start > end || start > 7 || start < 0 || end > 7 || end < 0)
                {
                    throw (new System.ArgumentException());
                }
                // 0xff >> (7 - end + start) leaves end - start + 1 low ones. For start=2, end=4
                // the shift is 5, the mask is 0x07, and the result is bits 2..4 moved down to
                // 0..2.
                byte temp = (byte)((this.Data >> start) & ((byte)0xff >> (7 - end + start)));
                return temp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (start > end || start > 7 || start < 0 || end > 7 || end < 0)
                {
                    throw new System.ArgumentException();
                }
                // The value must fit in end - start + 1 bits. For start=2, end=4 the largest value
                // allowed is 7; 8 throws.
                if (value > ((byte)(0xff >> ((7 - end + start)))))
                {
                    throw new System.InvalidOperationException();
                }
                // Keeps the bits above end and below start, then ORs in the shifted value. For
                // start=2, end=4 the bits kept are 0xE0 | 0x03 = 0xE3. With end=7 the cast to byte
                // drops 0xff << 8 to 0, and with start=0 the shift 0xff >> 8 gives 0.
                this.Data = (byte)((this.Data & ((byte)(0xff << (end + 1)) | (byte)(0xff >> (8 - start)))) | (byte)(value << start));
            }
        }       		

    }
}

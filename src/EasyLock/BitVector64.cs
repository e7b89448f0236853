using System;

namespace EasyLock
{
    /// <summary>
    /// Value type wrapping one ulong. A default instance holds 0, and setters change only the
    /// variable they are called on.
    /// </summary>
    public struct BitVector64
    {
        ulong ce;

        

        /// <summary>
        /// For assignment operateion, perform an implicit type 
        /// conversion from BitVector64 to ulong
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator System.UInt64(EasyLock.BitVector64 bt)
        {
            return bt.Data;
        }
        /// <summary>
        /// Perform an implicit conversion from ulong to BitVector64 structure	
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator EasyLock.BitVector64(System.UInt64 bt)
        {
            // Data has a private setter, so values arrive only through this conversion or the
            // indexer setters.
            BitVector64 bv = new BitVector64();
            bv.Data = bt;
            return bv;
        }

        /// <summary>
        /// Represents the current BitVector64 data
        /// </summary>
        public ulong Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ce;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
            private set
            {
                ce = value;
            }
		
        }

        /// <summary>
        /// Gets a single bit of the current BitVector64 at the 
        /// specified bit Indexer
        /// </summary>
        /// <param name="bit">The indexer we want to examine</param>
        /// <returns>/// true if the specified bit is 1;otherwise false</returns>
        public bool this[int bit]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // 1UL makes the shift 64-bit, so bits 32..63 are reachable. C# takes the count
                // modulo 64, so bit 64 addresses bit 0.
                return ((Convert.ToUInt64(this.Data) & (ulong)(0x1UL<<bit))!=0);;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // true sets the bit, false clears it, and the other 63 bits are kept.
                if (value)
                {
                    this.Data |= (ulong)(1UL << bit);
                }
                else
                {
                    this.Data &= ~((ulong)(1UL << bit));
                }
            }
        }

        /// <summary>
        /// Applies a user-defined bit mask to the current value.
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ulong ApplyMask(ulong mask)
        {
            // Returns only the masked bits and leaves Data unchanged.
            return (this.Data & mask);
        }

        /// <summary>
        /// Returns whether the user-defined mask is
        /// set in the current value.
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  bool HasRank(ulong mask)
        {
            // True if any bit of the mask is set, not only when all of them are.
            return ((this.Data & mask) != 0UL);
        }
        /// <summary>
        /// Obrains a value by means of a bit mask formed by two integer indices
        /// forming the mask, the lower one being 0,meanwhile the top one being 63, its used 
        /// for ulong type in C#
        /// </summary>        
        public ulong this[int start, int end]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	
            get
            {
                // Bit positions are inclusive, with start from 0 to end and end from 1 to 63. With
                // start=0, end=63 the shift is 0 and Data comes back whole.
                if (start > end || start > 63 || start < 0 || end > 63 || end < 1)
                {
                    throw (new System.ArgumentException());
                }
                // For start=8, end=15 the shift is 56, giving a mask of 0xFF applied to Data >> 8.
                ulong temp = ((this.Data >> start) & ((ulong)(ulong.MaxValue) >> (63 - end + start)));
                return temp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (start > end || start > 63 || start < 0 || end > 63 || end < 1)
                {
                    throw new System.ArgumentException();
                }
                // The value must fit the field width. For start=8, end=15 the largest value
                // allowed is 255.
                if (value > (ulong.MaxValue >> (63 - end + start)))
                {
                    throw new System.InvalidOperationException();
                }
                // Ones over the field only. For start=8, end=15 this is 0xFF << 8 = 0xFF00. The
                // value was range-checked, so value << start stays inside this field.
                ulong field = (ulong.MaxValue >> (63 - end + start)) << start;
                this.Data = (ulong)((this.Data & ~field) | (value << start));
            }
        }      		

    }
}

using System;

namespace EasyLock
{
    /// <summary>
    /// Value type wrapping one uint. A default instance holds 0, and setters change only the
    /// variable they are called on.
    /// </summary>
    public struct BitVector32
    {
        uint cd;

        /// <summary>
        /// For assignment operateion, perform an implicit type 
        /// conversion from BitVector32 to uint
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator uint(EasyLock.BitVector32 bt)
        {
            return bt.Data;
        }
        /// <summary>
        /// Perform an implicit conversion from uint to BitVector32 structure	
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator EasyLock.BitVector32(uint bt)
        {
            // Data has a private setter, so values arrive only through this conversion or the
            // indexer setters.
            BitVector32 bv = new BitVector32();
            bv.Data = bt;
            return bv;
        }

        /// <summary>
        /// Represents the current BitVector32 data
        /// </summary>
        public uint Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
            private set
            {
                cd = value;
            }
		
        }

        /// <summary>
        /// Gets a single bit of the current BitVector32 at the 
        /// specified bit Indexer
        /// </summary>
        /// <param name="bit">The indexer we want to examine</param>
        /// <returns>/// true if the specified bit is 1;otherwise false</returns>
        public bool this[int bit]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // C# takes the shift count modulo 32, so bit 32 reads bit 0 and a negative index
                // wraps the same way. 0x1 << 31 is a negative int, but casting it to uint yields
                // bit 31.
                return ((this.Data & (uint)(0x1 << bit)) != 0);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // true sets the bit, false clears it, and the other 31 bits are kept.
                if (value)
                {
                    this.Data |= ((uint)1 << bit);
                }
                else
                {
                    this.Data &= ~((uint)(1 << bit));
                }
            }
        }

        /// <summary>
        /// Applies a user-defined bit mask to the current value.
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public uint ApplyMask(uint mask)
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
        public  bool HasRank(uint mask)
        {
            // True if any bit of the mask is set, not only when all of them are.
            return ((this.Data & mask) != (uint)0);
        }
        /// <summary>
        /// Obrains a value by means of a bit mask formed by two integer indices
        /// forming the mask, the lower one being 0,meanwhile the top one being 31, its used 
        /// for uint type in C#
        /// </summary>        
        public uint this[int start,int end]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	
            get
            {
                // Bit positions are inclusive, 0 <= start <= end <= 31. The full width 0..31
                // shifts the mask by 0 and returns Data whole.
                if (start > end || start > 31 || start < 0 || end > 31 || end < 0)
                {
                    throw (new System.ArgumentException());
                }
                uint temp=(uint)((this.Data >> start) & ((uint)(uint.MaxValue) >> (31 - end + start)));
                return temp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // This setter accepts the same range as the getter.
                if (start > end || start > 31 || start < 0 || end > 31 || end < 0)
                {
                    throw new System.ArgumentException();
                }
                // The value must fit in end - start + 1 bits. For start=4, end=7 the limit is 15.
                if (value > (uint.MaxValue >> (31 - end + start)))
                {
                    throw new System.InvalidOperationException();
                }
                // Ones over the field only. For start=4, end=7 this is 0xF << 4 = 0xF0.
                uint field = (uint.MaxValue >> (31 - end + start)) << start;
                this.Data = (uint)((this.Data & ~field) | (value << start));
            }
        }       		

    }
}

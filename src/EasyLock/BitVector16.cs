using System;

namespace EasyLock
{
    /// <summary>
    /// Value type wrapping one ushort. A default instance holds 0, and setters change only the
    /// variable they are called on.
    /// </summary>
    public struct BitVector16
    {
        ushort cc;

        /// <summary>
        /// For assignment operateion, perform an implicit type 
        /// conversion from BitVector16 to ushort
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator ushort(EasyLock.BitVector16 bt)
        {
            return bt.Data;
        }
        /// <summary>
        /// Perform an implicit conversion from ushort to BitVector16 structure	
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator EasyLock.BitVector16(ushort bt)
        {
            // Data has a private setter, so a value gets in only through this conversion or the
            // indexer setter.
            BitVector16 bv = new BitVector16();
            bv.Data = bt;
            return bv;
        }

        /// <summary>
        /// Represents the current BitVector16 data
        /// </summary>
        public ushort Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
            private set
            {
                cc = value;
            }
		
        }
        /// <summary>
        /// Applies a user-defined bit mask to the current value.
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ushort ApplyMask(ushort mask)
        {
            // Returns only the masked bits and leaves Data unchanged.
            return (ushort)(this.Data & mask);
        }

        /// <summary>
        /// Bitwise and operator performed with a mask 
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool HasRank(ushort mask)
        {
            // True if any bit of the mask is set, not only when all of them are.
            return ((this.Data & mask) > 0);
        }
        /// <summary>
        /// Obrains a value by means of a bit mask formed by two integer indices
        /// forming the mask, the lower one being 0,meanwhile the top one being 15, its used 
        /// for ushort type in C#
        /// </summary>        
        public ushort this[int start,int end]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	
            get
            {
                // Bit positions are inclusive and must satisfy 0 <= start <= end <= 15.
                if (start > end || start > 15 || start < 0 || end > 15 || end < 0)
                {
                    throw (new System.ArgumentException());
                }
                // The mask is end - start + 1 ones wide. For start=4, end=11 the shift is 8,
                // giving a mask of 0xFF applied to Data >> 4.
                ushort temp=(ushort)((this.Data >> start) & ((ushort)0xffff >> (15 - end + start)));
                return temp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (start > end || start > 15 || start < 0 || end > 15 || end < 0)
                {
                    throw new System.ArgumentException();
                }
                // The value must fit the field width. For start=4, end=11 the largest value
                // allowed is 255.
                if (value > ((ushort)(0xffff >> ((15 - end + start)))))
                {
                    throw new System.InvalidOperationException();
                }
                // Clears the field and keeps the rest. For start=4, end=11 the bits kept are
                // 0xF000 | 0x000F. When end=15 the ushort cast turns 0xffff << 16 into 0, and when
                // start=0, 0xffff >> 16 is 0.
                this.Data = (ushort)((this.Data & ((ushort)(0xffff << (end + 1)) | (ushort)(0xffff >> (16 - start)))) | (ushort)(value << start));
            }
        }       		

    }
}

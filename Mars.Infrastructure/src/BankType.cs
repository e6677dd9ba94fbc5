namespace Mars.Infrastructure
{
    /// <summary>
    /// The numeric values are fixed codes and are not in order. Changing one breaks any stored
    /// value that maps to it.
    /// </summary>
    public enum BankType
    {
        /// <summary>
        /// بانک ملت
        /// </summary>
        Mellat_Bank = 1,

        Pasargard_Bank = 3,

        saderat_Bank = 11,
        
         /// <summary>
        /// بانک سامان
        /// </summary>
        saman_bank = 2,

        /// <summary>
        /// بانک پاسارگاد جدید
        /// </summary>
        pasian_Bank = 7,

        zarinpal=13 ,

        melli_Bank= 15,

        Mellat_Bank_c2 = 16,

        AsanPardakht = 17,

        /// <summary>
        /// بانک سامان جدید
        /// </summary>
        samanNew = 18,

        /// <summary>
        /// Values skip numbers, so a new bank must take a code no other member uses.
        /// </summary>
        Pasargad_Bank_c2 = 22,

        Mellat_FS_Bank = 23


    }
}

namespace Device.Core
{
    ///<summary>現在の機種: its id and the size of its opening picture</summary>
    class DeviceInfo
    {
        public const string ModelName = "PTT-R1";
        public const int IntroScreenWidth = 256;
        public const int IntroScreenHeight = 364;

        ///<summary>16-bit pixels, 2 bytes each</summary>
        public static int GetIntroScreenDataSize()
        {
            return IntroScreenWidth * IntroScreenHeight * 2;
        }

        ///<summary>The room the radio keeps for the picture</summary>
        public static int GetIntroScreenSpace()
        {
            return GetIntroScreenDataSize();
        }
    }
}

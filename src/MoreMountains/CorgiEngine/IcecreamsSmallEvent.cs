namespace MoreMountains.CorgiEngine
{
    /// <summary>
    /// Raised when small ice-creams are added or set; Icecreams is the amount.
    /// </summary>
    public struct IcecreamsSmallEvent
    {
        public IcecreamsSmallMethods IcecreamsSmallMethod;
        public int Icecreams;

        public IcecreamsSmallEvent(IcecreamsSmallMethods icecreamsSmallMethod, int icecreams)
        {
            IcecreamsSmallMethod = icecreamsSmallMethod;
            Icecreams = icecreams;
        }
    }
}

using System;

namespace PriraBexLib
{
    unsafe public partial class ReSampleRate
    {
        private void __Dtor()
        {
            fixed (SwrContext** swrCtx = &_swrCtx)
            {
                Module1.swr_free(swrCtx);
            }
            GC.KeepAlive(this);
        }
    }
}

/*
 * Holds the working state of a stereo float sample processor: two native buffers for left and
 * right channel history, and the values its own notes describe for peak search and volume ramps.
 * It also caches the buffer size halved and quartered. Disposing frees both buffers.
 */
using System;
using System.Runtime.InteropServices;

namespace PriraBexLib
{
    public class PushData : IDisposable
    {
        public int _bufferSize; /// 音频缓冲大小
        public int SampleRate; /// 音频的采样率

        private int PreSize; /// 从头部预存的大小
        private unsafe float* _BigBufferLeft; /// 音频大缓冲,左声道历史,把每一个超过阈值的声音记录到这里面来
        private unsafe float* _BigBufferRight; /// 音频大缓冲,右声道历史,把每一个超过阈值的声音记录到这里面来

        private float _curVolume; /// 音频的当前音量

        private float _maxSample;/// 寻找最大值的临时变量
        private int _findedIndex;/// 当前寻找到的位置
        private float _absSample;/// 取绝对值后的声音数据
        private float _absSample_r;/// 取绝对值后的声音数据
        private int i;
        private int _startIndex; ///平滑的起始位置
        private float _startVolume; /// 平滑的起始音量
        private float _target; ///平滑的结束音量(即目标音量)
        private bool _doAgain; /// 开始平滑的条件
        private float _flag; ///用来判断是否调高

        private int _bufferSize2; /// 缓冲大小 / 2, 热cache这样可以加快速度
        private int _bufferSize4; /// 缓冲大小 / 4, 热cache这样可以加快速度

        private int _totalSize; //（采样率为4秒 + 预存大小）2倍的大缓冲
        private float _releaseTime;

        #region "Dispose"
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                __Dtor();
                return;
            }
        }

        /// <summary>
        /// Dispose(true) is the only caller, so Dispose(false) leaves both buffers allocated.
        /// KeepAlive holds the instance until both frees have returned.
        /// </summary>
        unsafe private void __Dtor()
        {
            Module1.Delete(_BigBufferLeft);
            Module1.Delete(_BigBufferRight);
            // Without this, the instance could become unreachable while Delete is still using its
            // pointers.
            GC.KeepAlive(this);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

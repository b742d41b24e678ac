using System;

namespace PriraBexLib
{
    public unsafe partial class AudioReader
    {
        /// <summary>
        /// Frees what the fields hold, each only when set, and closes the file.
        /// </summary>
        void __Dtor()
        {
            if (_pCodeCtx != null)
            {
                for (int i = 0; i < _audioStreamNumbers.Count; i++)
                {
                    Module1.avcodec_free_context(&_pCodeCtx[i]);
                }
                Module1.Delete(_pCodeCtx);
                _pCodeCtx = null;
            }
            Module1.Delete(_pCodecs);
            _pCodecs = null;
            if (_pFormatCtx != null)
            {
                AVIOContext* pb = _pFormatCtx->pb;
                AVFormatContext* formatCtx = _pFormatCtx;
                Module1.avformat_close_input(&formatCtx);
                _pFormatCtx = null;
                FreeIOContext(pb);
            }
            Module1.Delete(_timeflags);
            _timeflags = null;
            Module1.Delete(_durations);
            _durations = null;
            if (_file != null)
            {
                Helper.MyCloseFile(_file);
                _file = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Frees a custom I/O context and its buffer, which closing the format context leaves.
        /// </summary>
        static void FreeIOContext(AVIOContext* pb)
        {
            if (pb != null)
            {
                Module1.av_free(pb->buffer);
                Module1.avio_context_free(&pb);
            }
        }
    }
}

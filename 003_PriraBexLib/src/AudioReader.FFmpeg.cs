using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace PriraBexLib
{
    public unsafe partial class AudioReader
    {
        const int AVMEDIA_TYPE_AUDIO = 1;
        const int AV_CHANNEL_ORDER_NATIVE = 1;
        const int AVSEEK_SIZE = 0x10000;
        const int AVSEEK_FORCE = 0x20000;
        const int AVSEEK_FLAG_BACKWARD = 1;
        const int AVERROR_EOF = -0x20464F45;
        const long AV_NOPTS_VALUE = long.MinValue;
        const int IOBufferSize = 32768;

        /// <summary>
        /// Opens the file through Helper and FFmpeg's custom I/O, and opens a decoder for each
        /// audio stream. A file that can't be opened, or that FFmpeg can't read, throws.
        /// </summary>
        public AudioReader(string file)
        {
            long handle;
            fixed (char* path = file)
            {
                handle = Helper.MyOpenFile(path);
            }
            if (handle == -1)
                throw new IOException("Can't open " + file);
            _file = (void*)handle;

            AVIOContext* pb = Module1.avio_alloc_context((byte*)Module1.av_malloc(IOBufferSize), IOBufferSize, 0, _file, &ReadPacket, null, &SeekFile);
            AVFormatContext* formatCtx = Module1.avformat_alloc_context();
            formatCtx->pb = pb;
            int ret = Module1.avformat_open_input(&formatCtx, null, null, null);
            _pFormatCtx = formatCtx;
            // A failed open frees the format context but leaves the I/O context.
            if (ret < 0)
                FreeIOContext(pb);
            else
                ret = Module1.avformat_find_stream_info(formatCtx, null);
            Check(ret);

            _audioStreamNumbers = new List<int>();
            for (int i = 0; i < formatCtx->nb_streams; i++)
            {
                if (formatCtx->streams[i]->codecpar->codec_type == AVMEDIA_TYPE_AUDIO)
                    _audioStreamNumbers.Add(i);
            }
            nuint count = (nuint)_audioStreamNumbers.Count;
            _pCodecs = (AVCodec**)NativeMemory.AllocZeroed(count, (nuint)sizeof(AVCodec*));
            _pCodeCtx = (AVCodecContext**)NativeMemory.AllocZeroed(count, (nuint)sizeof(AVCodecContext*));
            _durations = (int*)NativeMemory.AllocZeroed(count, sizeof(int));
            _timeflags = (double*)NativeMemory.AllocZeroed(count, sizeof(double));
            _AudioFormats = new List<AudioFormat>();
            for (int i = 0; i < _audioStreamNumbers.Count; i++)
            {
                AVStream* stream = formatCtx->streams[_audioStreamNumbers[i]];
                _pCodecs[i] = Module1.avcodec_find_decoder(stream->codecpar->codec_id);
                _pCodeCtx[i] = Module1.avcodec_alloc_context3(_pCodecs[i]);
                ret = Module1.avcodec_parameters_to_context(_pCodeCtx[i], stream->codecpar);
                if (ret >= 0)
                    ret = Module1.avcodec_open2(_pCodeCtx[i], _pCodecs[i], null);
                Check(ret);

                // Milliseconds; a stream without a duration of its own takes the file's.
                double seconds = stream->duration != AV_NOPTS_VALUE
                    ? (double)stream->duration * stream->time_base.num / stream->time_base.den
                    : formatCtx->duration / 1e6;
                _durations[i] = (int)(seconds * 1000);

                // An unspecified channel order (a plain WAV file, for one) takes the default
                // layout for its channel count.
                AVChannelLayout layout = _pCodeCtx[i]->ch_layout;
                if (layout.order != AV_CHANNEL_ORDER_NATIVE)
                    Module1.av_channel_layout_default(&layout, layout.nb_channels);
                _AudioFormats.Add(new AudioFormat
                {
                    Layout = (AudioLayout)layout.mask,
                    SampleFormat = (SampleFormat)_pCodeCtx[i]->sample_fmt,
                    SampleRate = _pCodeCtx[i]->sample_rate,
                    ChannelCount = layout.nb_channels,
                });
            }
        }

        /// <summary>
        /// Frees what is set so far and throws FFmpeg's message for a negative result.
        /// </summary>
        void Check(int ret)
        {
            if (ret >= 0)
                return;
            __Dtor();
            byte* text = stackalloc byte[256];
            Module1.av_strerror(ret, text, 256);
            throw new Exception(Marshal.PtrToStringAnsi((IntPtr)text));
        }

        [UnmanagedCallersOnly]
        static int ReadPacket(void* opaque, byte* buf, int buf_size)
        {
            uint read;
            Module1.ReadFile(opaque, buf, (uint)buf_size, &read, null);
            return read == 0 ? AVERROR_EOF : (int)read;
        }

        [UnmanagedCallersOnly]
        static long SeekFile(void* opaque, long offset, int whence)
        {
            if ((whence & AVSEEK_SIZE) != 0)
                return Helper.MyGetFileSize(opaque);
            return Helper.MySeekFile(opaque, offset, whence & ~AVSEEK_FORCE);
        }

        /// <summary>
        /// Decodes every audio stream from StartSeconds on, on the calling thread, handing each
        /// frame to ReceivedAudio. Raises ReceivedEnd at the end of the file, but not when
        /// StopDecode ended the decode.
        /// </summary>
        public void Decode()
        {
            _state = 1;
            Module1.av_seek_frame(_pFormatCtx, -1, (long)(StartSeconds * 1000000), AVSEEK_FLAG_BACKWARD);
            for (int i = 0; i < AudioCount; i++)
            {
                Module1.avcodec_flush_buffers(_pCodeCtx[i]);
                _timeflags[i] = 0;
            }
            AVPacket* packet = Module1.av_packet_alloc();
            AVFrame* frame = Module1.av_frame_alloc();
            while (_state == 1 && Module1.av_read_frame(_pFormatCtx, packet) >= 0)
            {
                int whichAudio = _audioStreamNumbers.IndexOf(packet->stream_index);
                if (whichAudio >= 0 && Module1.avcodec_send_packet(_pCodeCtx[whichAudio], packet) >= 0)
                    ReceiveFrames(whichAudio, frame);
                Module1.av_packet_unref(packet);
            }
            // At the end of the file the decoders give up what they still hold.
            for (int i = 0; i < AudioCount && _state == 1; i++)
            {
                Module1.avcodec_send_packet(_pCodeCtx[i], null);
                ReceiveFrames(i, frame);
            }
            bool ended = _state == 1;
            Module1.av_frame_free(&frame);
            Module1.av_packet_free(&packet);
            _state = 0;
            if (ended && ReceivedEnd != null)
                ReceivedEnd(this, EventArgs.Empty);
        }

        void ReceiveFrames(int whichAudio, AVFrame* frame)
        {
            AVStream* stream = _pFormatCtx->streams[_audioStreamNumbers[whichAudio]];
            while (_state == 1 && Module1.avcodec_receive_frame(_pCodeCtx[whichAudio], frame) >= 0)
            {
                // The percent of the stream's duration reached at the frame's end.
                double milliseconds = frame->best_effort_timestamp * 1000.0 * stream->time_base.num / stream->time_base.den
                    + frame->nb_samples * 1000.0 / _pCodeCtx[whichAudio]->sample_rate;
                _timeflags[whichAudio] = Math.Min(100, milliseconds * 100 / _durations[whichAudio]);
                if (ReceivedAudio != null)
                    ReceivedAudio(this, whichAudio, frame->extended_data, frame->nb_samples, (int)_timeflags[whichAudio]);
            }
        }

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

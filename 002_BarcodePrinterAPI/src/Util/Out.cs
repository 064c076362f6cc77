/*
 * Static byte-buffer helpers for building and draining output data. One family appends bytes, or
 * strings encoded with Encoding.Default, to a byte array that grows to fit and returns the new
 * used length. Another pushes them as separate chunks onto a generic or non-generic queue.
 * __ReadFromQueue drains chunks into a caller's buffer and carries a ref offset into a partly read
 * chunk across calls. Failures inside the try blocks are rethrown as
 * BarcodePrinterGeneralException, and null or empty input skips the work, except a null array
 * given to __AppendtoBuffer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace BarcodePrinter_API.Util
{
    internal static class Out
    {
        private static Encoding encode = Encoding.Default;
        /// <summary>
        ///  自動配列伸長付きでバッファにコピーする
        /// </summary>
        public static int __CopyToBuffer(byte[] src, int index, int src_len, int dec_len, ref byte[] dec)
        {
            // With nothing to copy, returns dec_len unchanged and leaves dec as it is.
            if (null == src || 0 == src_len) return dec_len;
            try
            {
                // dec ends exactly dec_len + src_len long, so any bytes past dec_len are dropped.
                // E.g. dec_len 4 and src_len 3 copy src[index..index+2] into dec[4..6] and return
                // 7; a bad index or length is rethrown as the general exception.
                Array.Resize(ref dec, dec_len + src_len);
                Array.Copy(src, index, dec, dec_len, src_len);
                return (dec_len + src_len);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public static int __CopyToBuffer(string str, int dec_len, ref byte[] dec)
        {
            try
            {
                if(string.IsNullOrEmpty(str))   return dec_len;
                // Sized by the encoded byte count: a character may take more than one byte.
                int count = encode.GetByteCount(str);
                Array.Resize(ref dec, dec_len + count);
                encode.GetBytes(str, 0, str.Length, dec, dec_len);
                return (dec_len + count);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public static void __CopyToBuffer(byte[] src, int index, int src_len, Queue<byte[]> queue)
        {
            if (null == src || 0 == src_len) return;
            try
            {
                // The slice is copied into its own array, so later changes to src do not alter the
                // queued chunk.
                byte[] new_src = new byte[src_len];
                Array.Copy(src, index, new_src, 0, src_len);
                queue.Enqueue(new_src);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public static void __CopyToBuffer(byte[] src, int index, int src_len, Queue queue)
        {
            if (null == src || 0 == src_len) return;
            try
            {
                // Same as the generic-queue overload; the chunk is stored as an object in the
                // non-generic Queue.
                byte[] new_src = new byte[src_len];
                Array.Copy(src, index, new_src, 0, src_len);
                queue.Enqueue(new_src);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public static void __CopyToBuffer(string str, Queue<byte[]> queue)
        {
            try
            {
                if (string.IsNullOrEmpty(str)) return;
                // Each string becomes one chunk holding all of its encoded bytes.
                byte[] new_str = encode.GetBytes(str);
                queue.Enqueue(new_str);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public static void __CopyToBuffer(string str, Queue queue)
        {
            try
            {
                if (string.IsNullOrEmpty(str)) return;
                byte[] new_str = encode.GetBytes(str);
                queue.Enqueue(new_str);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public static void __AppendtoBuffer(byte[] src, Queue<byte[]> queue)
        {
            try
            {
                // src itself is enqueued, not a copy, so the caller must not change it afterwards;
                // a null src throws on Length and comes out as the general exception.
                if (0 == src.Length) return;
                queue.Enqueue(src);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public static void __AppendtoBuffer(byte[] src, Queue queue)
        {
            try
            {
                // Same as the generic overload: empty arrays are skipped and src is enqueued
                // without copying.
                if (0 == src.Length) return;
                queue.Enqueue(src);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        /// <summary>
        /// Copies up to dec_len bytes into dec starting at index, consuming whole chunks and
        /// stopping inside a chunk when dec is full; returns the count copied. E.g. with chunks of
        /// 5 and 5 bytes, offset 0 and dec_len 7, the first chunk gives 5 and is dequeued, then 2
        /// bytes of the second are copied, offset becomes 2 and 7 is returned, so the next call
        /// resumes at byte 2.
        /// </summary>
        public static int __ReadFromQueue(byte[] dec, int index, int dec_len, Queue<byte[]> queue, ref int offset)
        {
            if (null == dec || 0 == dec_len)
            {
                return 0;
            }
            try
            {
                int read = 0, ret = 0;
                while (true)
                {
                    if (0 == queue.Count)
                    {
                        break;
                    }
                    // Peek, not Dequeue: a chunk leaves the queue only once its last byte has been
                    // copied.
                    byte[] _elm = queue.Peek();
                    read = Math.Min(_elm.Length - offset, dec_len);
                    Array.Copy(_elm, offset, dec, index, read);
                    ret += read;
                    // If a chunk ends exactly as dec fills, the loop goes on: the next chunk
                    // yields 0 bytes, the offset stays, and the loop stops there.
                    if (_elm.Length == (read + offset))
                    {
                        queue.Dequeue();
                        offset = 0;
                        dec_len -= read;
                        index += read;
                    }
                    else
                    {
                        offset += read;
                        break;
                    }
                }
                return ret;
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        /// <summary>
        /// Same algorithm as the generic overload, but each queued object is cast to byte[]; an
        /// item of another type fails the cast and surfaces as the general exception.
        /// </summary>
        public static int __ReadFromQueue(byte[] dec, int index, int dec_len, Queue queue, ref int offset)
        {
            if (null == dec || 0 == dec_len)
            {
                return 0;
            }
            try
            {
                int read = 0, ret = 0;
                while (true)
                {
                    if (0 == queue.Count)
                    {
                        break;
                    }
                    byte[] _elm = (byte[])queue.Peek();
                    read = Math.Min(_elm.Length - offset, dec_len);
                    Array.Copy(_elm, offset, dec, index, read);
                    ret += read;
                    if (_elm.Length == (read + offset))
                    {
                        queue.Dequeue();
                        offset = 0;
                        dec_len -= read;
                        index += read;
                    }
                    else
                    {
                        offset += read;
                        break;
                    }
                }
                return ret;
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }
    };
};

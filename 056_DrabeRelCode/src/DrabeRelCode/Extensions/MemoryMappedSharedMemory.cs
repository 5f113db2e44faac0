/*
 * Wraps a named shared memory region that holds one value of struct type T, always read and
 * written whole at offset 0. Initialize must return true before Memory is used: it opens the
 * existing mapping at T's size and creates a named mutex, which setters using the same name wait
 * on. Dispose calls Release, which disposes the stream and closes the mutex.
 */
using System;
using System.Threading;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// 映射公共类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal sealed class MemoryMappedSharedMemory<T> : IDisposable where T : struct
    {
        private readonly int _structureSize;
        private readonly string _sharedMemoryName;

        /// <summary>
        /// 互斥锁
        /// </summary>
        private System.Threading.Mutex? _mutex;

        /// <summary>
        /// 内存映射文件数据流
        /// </summary>
        private MemoryMappedSharedMemoryStream? _stream;

        /// <summary>
        /// 初始化公共类
        /// </summary>
        /// <param name="sharedMemoryName">内存名称</param>
        /// <exception cref="ArgumentNullException"></exception>
        public MemoryMappedSharedMemory(string sharedMemoryName)
        {
            if (sharedMemoryName == null)
            {
                throw new ArgumentNullException("sharedMemoryName");
            }
            _sharedMemoryName = sharedMemoryName;
            _structureSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
        }

        /// <summary>
        /// 释放数据
        /// </summary>
        public void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 启动内存映射文件
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            try
            {
                // Any exception, whether from opening the mapping, creating the mutex or building
                // the stream, is swallowed and reported as false.
                MemoryMappedFile fileMapping = MemoryMappedFile.OpenExisting(_sharedMemoryName, _structureSize);

                // The mutex name is built from the memory name, so every instance opened with the
                // same name shares one lock.
                _mutex = new System.Threading.Mutex(initiallyOwned: false, _sharedMemoryName + "_mutex");
                _stream = new MemoryMappedSharedMemoryStream(fileMapping);

                return true;
            }
            catch
            {
                // 不存在内存
                return false;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Release()
        {
            if (_stream != null)
            {
                _stream?.Dispose();
            }

            if (_mutex != null)
            {
                _mutex?.Close();
            }
        }

        /// <summary>
        /// 读取和写入的映射模式
        /// </summary>
        public T Memory
        {
            get
            {
                T value;
                // The getter takes no lock and throws if Initialize has not succeeded, because
                // _stream is then null.
                _stream!.Read<T>(0, out value);
                return value;
            }
            set
            {
                // The mutex is released in finally, so an exception from Write does not leave it
                // held.
                _mutex!.WaitOne();
                try
                {
                    _stream!.Write(0, ref value);
                }
                finally
                {
                    _mutex!.ReleaseMutex();
                }
            }
        }
    }
}

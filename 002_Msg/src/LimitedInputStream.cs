/*
 * Wraps a stream so that reads stop after a set number of bytes. Each read returns what the inner
 * stream gave and subtracts it from m_remain. Once m_remain reaches zero, Read asks for zero bytes
 * and so returns 0. Disposing the wrapper disposes the inner stream.
 */
using System;
using System.IO;

/// <summary>
/// Reads at most length bytes of the stream from where it stands, and closes it when closed.
/// </summary>
public class LimitedInputStream : Stream
{
    private Stream m_stream;
    private int m_remain;

    public LimitedInputStream(Stream stream, int length)
    {
        m_stream = stream;
        m_remain = length;
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        // A read of 100 with 30 remaining asks for 30; a short read of 10 leaves 20.
        var n = m_stream.Read(buffer, offset, Math.Min(count, m_remain));
        m_remain -= n;
        return n;
    }

    public override bool CanRead => true;
    public override bool CanSeek => false;
    public override bool CanWrite => false;
    public override long Length => throw new NotSupportedException();
    public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public override void Flush() { }
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
    public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            m_stream.Dispose();
        }
        base.Dispose(disposing);
    }
}

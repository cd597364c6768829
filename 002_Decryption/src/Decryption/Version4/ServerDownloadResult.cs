/*
 * Holds the outcome of a server download as three independently settable values: an integer status
 * code, the returned bytes and any exception; nothing here checks that they agree or supplies
 * defaults.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace Decryption.Version4
{
    public sealed class ServerDownloadResult
    {
        private int _statusCode;
        private byte[] _data;
        private Exception _error;

        public int StatusCode
        {
            get { return _statusCode; }
            set { _statusCode = value; }
        }

        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public Exception Error
        {
            get { return _error; }
            set { _error = value; }
        }
    }
}

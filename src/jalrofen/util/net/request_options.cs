/*
 * Carries per-request HTTP options as write-only properties over private fields. As a struct it is
 * copied on assignment, and the clients take it as a nullable value. Unset fields keep their
 * defaults: null strings and headers, gzip false, maxRedirections zero and no timeout.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.util.net {
    public struct request_options {
        string _user; 
        string _pass;
        string _cookie;
        bool _gzip;
        int _maxRedirections;
        Dictionary<string, string> _headers;
        int? _timeoutMillis;

        public string user {
            set { _user = value; }
        }
        public string pass {
            set { _pass = value; }
        }
        public string cookie {
            set { _cookie = value; }
        }
        public bool gzip {
            set { _gzip = value; }
        }
        public int maxRedirections {
            set { _maxRedirections = value; }
        }
        public Dictionary<string, string> headers {
            set { _headers = value; }
        }
        public int? timeoutMillis {
            set { _timeoutMillis = value; }
        }
    }
}

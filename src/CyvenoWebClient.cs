/*
 * Supplies a WebClient whose requests each give up after 1500 milliseconds (1.5 seconds).
 */
using System;
using System.Net;

namespace DalriNo
{
    public class CyvenoWebClient: WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest w = base.GetWebRequest(uri);
            w.Timeout = 1500;
            return w;
        }
    }
}

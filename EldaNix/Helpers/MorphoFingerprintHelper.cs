/*
 * Talks to a fingerprint capture service on the local machine. CapturePidXml posts capture options
 * as XML over HTTP and returns the raw reply text. QuickValidate accepts that reply only if it
 * parses as a PidData document with error code 0 and non-empty data. VerifyFingerprint passes
 * straight through to QuickValidate, so it checks the shape of the reply, not a match against a
 * stored print.
 */
using System;


using System.Linq;

using System.Net;

using System.Text;

using System.Windows.Forms;


/// <summary>

/// Handles integration with Morphotrak.Rdserver.exe local service.

/// </summary>

public static class MorphoFingerprintHelper

{

    private static string RD_SERVICE_URL = "http://127.0.0.1:11100/rd/capture";



    public static string CapturePidXml()

    {

        try

        {

            string pidOptions = @"<PidOptions ver='1.0'>
    <Opts fCount='1' fType='0' iCount='0' pCount='0' format='0' pidVer='2.0' timeout='20000' env='P' />
</PidOptions>";



            var request = (HttpWebRequest)WebRequest.Create(RD_SERVICE_URL);

            // CAPTURE is a custom HTTP method name, used as the request verb in place of POST.
            request.Method = "CAPTURE";

            request.ContentType = "text/xml";



            byte[] reqData = Encoding.UTF8.GetBytes(pidOptions);

            request.ContentLength = reqData.Length;

            using (var s = request.GetRequestStream()) s.Write(reqData, 0, reqData.Length);



            string resp;

            using (var sr = new System.IO.StreamReader(request.GetResponse().GetResponseStream()))

                resp = sr.ReadToEnd();



            return resp;

        }

        catch (Exception ex)

        {

            // Failures come back as text starting with "ERROR:" instead of as an exception. That
            // text has no PidData tag, so QuickValidate rejects it.
            return "ERROR:" + ex.Message;

        }

    }



    /// <summary>

    /// Verify if returned PidData is consistent fingerprint capture.

    /// </summary>

    public static bool QuickValidate(string pidXml)

    {

        if (string.IsNullOrEmpty(pidXml)) return false;

        // This is a literal substring test, so a reply whose opening PidData tag carries
        // attributes is rejected before any parsing.
        if (!pidXml.Contains("<PidData>")) return false;

        try
        {
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(pidXml.Trim());
            var resp = doc.SelectSingleNode("/PidData/Resp") as System.Xml.XmlElement;
            if (resp == null || resp.GetAttribute("errCode").Trim() != "0") return false;
            var data = doc.SelectSingleNode("/PidData/Data");
            return data != null && !string.IsNullOrWhiteSpace(data.InnerText);
        }
        catch (System.Xml.XmlException)
        {
            return false;
        }

    }



    public static bool VerifyFingerprint(string pidXml)

    {

        return QuickValidate(pidXml);

    }

}

// Stand-in for the Simple MAPI mail helper (SendFileTo.MAPI over the Windows mail client's MAPI32.dll,
// which no registry serves and no Linux machine has): the message is written as an e-mail file
// (RFC 822, attachments in base64) and handed to the program the system opens such files with.
// When there is none, MapiException tells so, as a failed MAPI call would.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SendFileTo
{
    public class MAPI
    {
        private readonly List<string> _recipients = new List<string>();
        private readonly List<string> _attachments = new List<string>();

        public void AddRecipientTo(string address)
        {
            _recipients.Add(address);
        }

        public void AddAttachment(string fileName)
        {
            _attachments.Add(fileName);
        }

        /// <summary>Opens the message in the user's mail program, ready to send; returns the message file.</summary>
        public string SendMailDirect(string subject, string body)
        {
            var boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
            var text = new StringBuilder();
            text.Append("To: ").Append(string.Join(", ", _recipients)).Append("\r\n");
            text.Append("Subject: ").Append(subject).Append("\r\n");
            text.Append("X-Unsent: 1\r\nMIME-Version: 1.0\r\n");
            text.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            text.Append("--").Append(boundary).Append("\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n").Append(body).Append("\r\n");
            foreach (var attachment in _attachments)
            {
                text.Append("--").Append(boundary).Append("\r\nContent-Type: application/octet-stream; name=\"").Append(Path.GetFileName(attachment)).Append("\"\r\n");
                text.Append("Content-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"").Append(Path.GetFileName(attachment)).Append("\"\r\n\r\n");
                text.Append(Convert.ToBase64String(File.ReadAllBytes(attachment), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            text.Append("--").Append(boundary).Append("--\r\n");

            var messageFile = Path.Combine(Path.GetTempPath(), "message_" + Guid.NewGuid().ToString("N") + ".eml");
            File.WriteAllText(messageFile, text.ToString());
            try
            {
                Process.Start(messageFile);
            }
            catch (Exception ex) when (ex is System.ComponentModel.Win32Exception || ex is InvalidOperationException || ex is FileNotFoundException)
            {
                throw new MapiException("No mail program opens '" + messageFile + "': " + ex.Message);
            }
            return messageFile;
        }
    }

    public class MapiException : Exception
    {
        public MapiException(string message)
            : base(message)
        {
        }
    }
}

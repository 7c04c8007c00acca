/*
 * Sends and receives text commands over a named pipe to an agent process. AgentCommands builds
 * each command's prefix from decoded strings and the pipeline suffix, and DmeAgentClient writes
 * those prefixes, followed by any caller text, through a StreamString wrapped around one
 * NamedPipeClientStream. CommandParser turns a ProcessStage into a prefixed "stage,status" string
 * and back again. Connect must succeed before ReceiveCommand returns real data. Writes use one
 * lock and reads use another.
 */
using System;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text;
using DmeSchedulerServer.Enums;

namespace DmeSchedulerServer
{
    /// <summary>
    /// Each property rebuilds its string on every read. Error, info and warning end with the same
    /// trailing piece after the suffix, so caller text follows directly. Exit and cancel end at the
    /// suffix and carry no text.
    /// </summary>
    public static class AgentCommands
    {
        public static string CommandError
        {
            get
            {
                return StatusMessages.DecodeString(-113464400) + AgentStringConstants.PipelineSuffix + StatusMessages.DecodeString(-113464411);
            }
        }

        public static string CommandInfo
        {
            get
            {
                return StatusMessages.DecodeString(-113464402) + AgentStringConstants.PipelineSuffix + StatusMessages.DecodeString(-113464411);
            }
        }

        public static string CommandWarning
        {
            get
            {
                return StatusMessages.DecodeString(-113464430) + AgentStringConstants.PipelineSuffix + StatusMessages.DecodeString(-113464411);
            }
        }

        public static string CommandExit
        {
            get
            {
                return StatusMessages.DecodeString(-113464447) + AgentStringConstants.PipelineSuffix;
            }
        }

        public static string CommandCancel
        {
            get
            {
                return StatusMessages.DecodeString(-113464331) + AgentStringConstants.PipelineSuffix;
            }
        }
    }
}

namespace DmeSchedulerServer.CommandParser
{
    public static class CommandParser
    {
        /// <summary>
        /// Enum ToString gives the member name, or the number when the value names no member, and
        /// TryUnpack parses either form back.
        /// </summary>
        public static string Pack(ProcessStage stage)
        {
            StringBuilder sbHyper = new StringBuilder();
            sbHyper.Append(StatusMessages.DecodeString(-113464526));
            sbHyper.Append(stage.Stage.ToString());
            sbHyper.Append(',');
            sbHyper.Append(stage.Status.ToString());

            return sbHyper.ToString();
        }

        public static bool TryUnpack(string command, out ProcessStage stage)
        {
            bool result = false;
            stage = null;

            string prefix = StatusMessages.DecodeString(-113464526);
            // The prefix match ignores case, but Enum.TryParse here is case-sensitive for the
            // stage and status parts.
            if (!string.IsNullOrEmpty(command) && command.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                // The body starts after the prefix, so a command no longer than the prefix has no
                // body and is rejected.
                if (command.Length <= prefix.Length)
                {
                    return false;
                }

                string body = command.Substring(prefix.Length);
                // The first comma splits the body: for "A,B" the separator is 1, so the stage text
                // is "A" and the status text is "B".
                int separator = body.IndexOf(',');
                if (separator < 0)
                {
                    return false;
                }

                StageType stageType;
                // Enum.TryParse also accepts numeric text, so a body such as "2,1" parses even
                // when those numbers name no member.
                if (!Enum.TryParse<StageType>(body.Substring(0, separator), out stageType))
                {
                    return false;
                }

                StageStatus stageStatus;
                if (!Enum.TryParse<StageStatus>(body.Substring(separator + 1, body.Length - separator - 1), out stageStatus))
                {
                    return false;
                }

                // stage is set only after both parts parse, so it stays null whenever the method
                // returns false.
                stage = new ProcessStage(stageType);
                stage.Status = stageStatus;
                result = true;
            }
            return result;
        }
    }
}

namespace DmeSchedulerServer
{
    public class DmeAgentClient : IDisposable
    {
        /// <summary>
        /// Created in the constructor and closed in Dispose. Every command goes through _stream,
        /// which wraps this pipe.
        /// </summary>
        private NamedPipeClientStream _pipe;

        private StreamString _stream;

        /// <summary>
        /// Set only by the Connect overloads and read only by ReceiveCommand. The write methods do
        /// not check it.
        /// </summary>
        private bool connected;

        private readonly object _sync = new object();

        /// <summary>
        /// Kept separate from _sync so that a blocking read and a write can run at the same time.
        /// </summary>
        private readonly object _readSync = new object();

        public DmeAgentClient()
        {
            // The Impersonation level lets the server act under this client's identity.
            _pipe = new NamedPipeClientStream(StatusMessages.DecodeString(-113464556), AgentStringConstants.PipelineName, PipeDirection.InOut, PipeOptions.Asynchronous, TokenImpersonationLevel.Impersonation);
            _stream = new StreamString(_pipe);
        }

        public void Connect()
        {
            _pipe.Connect();
            connected = true;
        }

        public bool Connect(int milliseconds)
        {
            bool flag = true;
            try
            {
                // Only a timeout is caught and turned into false. Any other exception from Connect
                // propagates and leaves connected unchanged.
                _pipe.Connect(milliseconds);
                connected = true;
            }
            catch (TimeoutException)
            {
                flag = false;
                connected = false;
            }
            return flag;
        }

        public void ExecuteCommandError(string error)
        {
            // The shared lock stops writes from different threads from interleaving on the one
            // pipe.
            lock (_sync)
            {
                // The caller's text is appended as is after the prefix, with nothing escaped or
                // delimited.
                _stream.WriteString(AgentCommands.CommandError + error);
            }
        }

        public void ExecuteCommandWarning(string warning)
        {
            lock (_sync)
            {
                _stream.WriteString(AgentCommands.CommandWarning + warning);
            }
        }

        public void ExecuteCommandInfo(string info)
        {
            lock (_sync)
            {
                _stream.WriteString(AgentCommands.CommandInfo + info);
            }
        }

        public void ExecuteCommandExit()
        {
            lock (_sync)
            {
                _stream.WriteString(AgentCommands.CommandExit);
            }
        }

        public void ExecuteCommandCancel()
        {
            lock (_sync)
            {
                _stream.WriteString(AgentCommands.CommandCancel);
            }
        }

        public string ReceiveCommand()
        {
            lock (_readSync)
            {
                // Before Connect succeeds this returns an empty string instead of reading. The
                // read holds its own lock, so writers are not blocked while it waits.
                return this.connected ? this._stream.ReadString() : string.Empty;
            }
        }

        public bool IsMessageComplete()
        {
            // The server sends a stream of bytes, where every read is complete.
            if (_pipe.ReadMode != PipeTransmissionMode.Message)
            {
                return true;
            }
            // In message mode this reports whether the last read reached the end of the current
            // message.
            return _pipe.IsMessageComplete;
        }

        public void Dispose()
        {
            if (_pipe != null)
            {
                // Closing the pipe also ends the stream that _stream wraps, so _stream is not
                // disposed separately.
                _pipe.Close();
            }
        }
    }
}

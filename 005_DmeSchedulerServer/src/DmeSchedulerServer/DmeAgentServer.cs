/*
 * Runs the scheduler's end of a named pipe. One client connects and sends commands as
 * length-prefixed strings through StreamString. The server either loops over them until an exit
 * command (ProcessCommands) or reads and translates one at a time (ProcessSingleCommand). The pipe
 * is created in the constructor, and WaitForConnection must return before any read or write, since
 * all of them block on the same pipe stream. PostCancelCommand writes back over that stream, and
 * Dispose closes the pipe.
 */
using System.IO.Pipes;
using System;

namespace DmeSchedulerServer
{
    /// <summary>
    /// Scheduler's pipeline server
    /// </summary>
    public class DmeAgentServer : IDisposable
    {
        /// <summary>
        /// Underlying pipe; the string stream below reads and writes through it, so closing it ends
        /// both.
        /// </summary>
        private NamedPipeServerStream _pipeServer;
        private StreamString _stringStream;

        /// <summary>
        /// Base constructor
        /// </summary>
        public DmeAgentServer()
        {
            // A limit of one instance means a second server created under the same pipe name fails
            // while this one is open, so only one client is served at a time.
            _pipeServer = new NamedPipeServerStream(
                AgentStringConstants.PipelineName,
                PipeDirection.InOut, // send/receive messages
                1, // max allowable instances
                PipeTransmissionMode.Byte, // send as stream of bytes
                PipeOptions.Asynchronous); // allow other requests to be made while this is still waiting

            // Every read and write uses StreamString's framing: two length bytes, high byte first,
            // then that many UTF-16 bytes.
            _stringStream = new StreamString(_pipeServer);
        }

        /// <summary>
        /// Wait for connection
        /// </summary>
        public void WaitForConnection()
        {
            // Blocks the calling thread until a client connects; reads and writes issued earlier
            // have no client to reach.
            _pipeServer.WaitForConnection();
        }

        /// <summary>
        /// Process commands
        /// </summary>
        public void ProcessCommands()
        {
            bool terminate = false;
            string command = string.Empty;

            while(!terminate)
            {
                // ReadString returns an empty string once the stream has ended, so such reads are
                // skipped like empty messages and the loop keeps going.
                command = _stringStream.ReadString();
                if(!string.IsNullOrEmpty(command))
                {
                    // Only the exit command leaves the loop; the others are only printed, and
                    // every comparison ignores case.
                    if(command.Equals(AgentCommands.CommandExit, StringComparison.OrdinalIgnoreCase))
                    {
                        terminate = true;
                        Console.WriteLine("Exit");
                    }
                    else if (command.Equals(AgentCommands.CommandCancel, StringComparison.OrdinalIgnoreCase))
                    {
                        Console.WriteLine("Cancel"); 
                    }
                    else if (command.Equals(AgentCommands.CommandError, StringComparison.OrdinalIgnoreCase))
                    {
                        Console.WriteLine("Error");
                    }
                    else if(command.Equals(AgentCommands.CommandInfo, StringComparison.OrdinalIgnoreCase))
                    {
                        Console.WriteLine("Info");
                    }
                    else
                    {
                        Console.WriteLine("Got command {0}", command);
                    }
                }
                System.Threading.Thread.Sleep(500); // to ensure that we don't consume too much CPU
            }

        }

        /// <summary>
        /// Process single command and return the processed string
        /// </summary>
        public string ProcessSingleCommand()
        {
            string command = string.Empty;

            command = _stringStream.ReadString();
            if (!string.IsNullOrEmpty(command))
            {
                if (command.Equals(AgentCommands.CommandExit, StringComparison.OrdinalIgnoreCase))
                {
                    return "Exit";
                }
                else if (command.Equals(AgentCommands.CommandCancel, StringComparison.OrdinalIgnoreCase))
                {
                    return "Cancel";
                }
                else if (command.StartsWith(AgentCommands.CommandError, StringComparison.OrdinalIgnoreCase))
                {
                    // Error and warning match by prefix, so text after the command is kept: a
                    // command made of CommandError followed by "disk full" returns "Error: disk
                    // full".
                    return command.Replace(AgentCommands.CommandError, "Error: ");
                }
                else if (command.StartsWith(AgentCommands.CommandWarning, StringComparison.OrdinalIgnoreCase))
                {
                    return command.Replace(AgentCommands.CommandWarning, "Warning: ");
                }
                else if (command.Equals(AgentCommands.CommandInfo, StringComparison.OrdinalIgnoreCase))
                {
                    // Unlike error and warning, info must match the whole command.
                    return command.Replace(AgentCommands.CommandInfo,"Info: ");
                }
                else
                {
                    // Unknown commands and empty reads both return an empty string, so a caller
                    // sees the same result for each.
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Check message is complete
        /// </summary>
        public bool IsMessageComplete()
        {
            // The pipe is created in byte mode, and IsMessageComplete throws outside message mode,
            // so in byte mode every read counts as complete.
            if (_pipeServer.ReadMode != PipeTransmissionMode.Message)
            {
                return true;
            }
            return _pipeServer.IsMessageComplete;
        }

        /// <summary>
        /// Post a cancel DME command to request DME child process cancel/close
        /// </summary>
        public void PostCancelCommand()
        {
            // The client must read this with the same two-byte length framing that ReadString
            // expects.
            _stringStream.WriteString(AgentCommands.CommandCancel);
        }

        /// <summary>
        /// Dispose pipe server
        /// </summary>
        public void Dispose()
        {
            if(_pipeServer != null)
            {
                // Closing the pipe also ends the StreamString, which holds no other resource.
                _pipeServer.Close();
            }

        }
    }
}

/*
 * Runs an instrument tab through a network server. Connect builds one ClientInternetCommunication,
 * attaches its event handlers and starts it. Once communication starts, the modal
 * RemoteBluetoothDiscoverForm lets the user discover, query, connect to and disconnect from
 * devices at the server. Each dialog request becomes a queued server command through
 * RequestCommand, and the matching HandleMessage overload or HandleErrorMessage reports success or
 * failure back to the dialog. The Communication field is the shared link: RequestCommand needs it
 * set by Connect, and Disconnect clears it.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;

using PQProFramework;
using PQProFramework.Bluetooth;
using PQProFramework.Communication;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Special;
using PQProFramework.Communication.Internet;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;
using PQProFramework.Communication.Responses.Special;
using PQProFramework.Delegate;
using PQProFramework.Encryption;
using PQProFramework.EventArgument;
using PQProFramework.Exceptions;

using PowerView2.Framework;
using System.Drawing;

namespace PowerView2.Tabs.Bluetooth
{
    using CommandArgs = PQProFramework.Communication.Commands.Base.CommandArgs;
    /// <summary>
    /// An child class of a TSQ2Tab for retrieving information from a remote instrument.
    /// </summary>
    public class RemoteBTInstrumentTab : BTInstrumentTabTSQ, IMessageHandlerSpecial
    {
        ClientInternetCommunication Communication;
        /// <summary>
        /// One dialog per tab, created with the tab and reused for every connection; its Report
        /// methods receive the outcome of each server request.
        /// </summary>
        RemoteBluetoothDiscoverForm RemoteBluetoothDiscover = new RemoteBluetoothDiscoverForm();

        /// <summary>
        /// Constructs the RemoteInstrumentTab class.
        /// </summary>
        /// <param name="TheParent">The MainWindow to inherit from.</param>
        /// <param name="TheSize">The size of the tab.</param>
        public RemoteBTInstrumentTab(MainWindow TheParent, Size TheSize) : base("", TheParent, TheSize)
        {
            // Each dialog request maps onto one server command sent with usurp false, so it waits
            // behind commands already queued; the Fast flag of a discover request is passed along
            // in its arguments.
            RemoteBluetoothDiscover.RequestedServerDiscover += new RequestedServerDiscoverEventHandler(
                (object Sender, RequestedServerDiscoverEventArgs EventArguments)=>
                {
                    RequestCommand(CommandType.SERVER_DISCOVER, new ServerDiscoverCommand.ServerDiscoverArgs(EventArguments.Fast), false);
                }
                );

            RemoteBluetoothDiscover.RequestedServerAsk += new RequestedServerAskEventHandler(
                (object Sender, EventArgs EventArguments) =>
                {
                    RequestCommand(CommandType.SERVER_ASK, null, false);
                }
                );

            RemoteBluetoothDiscover.RequestedServerConnect += new RequestedServerConnectEventHandler(
                (object Sender, RequestedServerConnectEventArgs EventArguments) =>
                {
                    // The wait form shown here is hidden by HandleMessage(ServerConnectResponse)
                    // on success, or by the StoppedCommunicating handler when the link stops.
                    ShowWaitForm();
                    RequestCommand(CommandType.SERVER_CONNECT, new ServerConnectCommand.ServerConnectArgs(EventArguments.DeviceName), false);
                }
                );

            RemoteBluetoothDiscover.RequestedServerDisconnect += new RequestedServerDisconnectEventHandler(
                (object Sender, EventArgs EventArguments)=>
                {
                    RequestCommand(CommandType.SERVER_DISCONNECT, null, false);
                }
                );
        }

        private void ShowErrorMessageBox(string Message)
        {
            // Hand is the stop-sign icon; the box is modal and blocks the calling thread until it
            // is dismissed.
            System.Windows.Forms.MessageBox.Show(Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }

        private void InvokeErrorMessageBox(string Message)
        {
            Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                ShowErrorMessageBox(Message);
            }));
        }

        private void BeginInvokeErrorMessageBox(string Message)
        {
            // Posts the box to MainWindow's thread and returns at once, so the caller does not
            // wait for the user to close it.
            MainWindow.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                ShowErrorMessageBox(Message);
            }));
        }
        
        /// <summary>
        /// Gets the type of the instrument tab.
        /// </summary>
        /// <returns>The type of the instrument tab.</returns>
        public override TabType GetTabType()
        {
            return TabType.REMOTE_BT_INSTRUMENT;
        }

        public void Connect(IPAddress TheServerIPAddress, int TheServerPort)
        {
            // A Communication that already exists makes this call do nothing, so a second Connect
            // with another address or port is ignored until Disconnect clears the field.
            if (Communication == null)
            {
                Communication = new ClientInternetCommunication(TheServerIPAddress, TheServerPort);
                Communication.StartedCommunicating += new EventHandler(
                    (object Sender, EventArgs EventArguments) =>
                    {
                        MainWindow.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            // The dialog runs modally on the UI thread; while it is open, its
                            // request events drive discovery and connection through the handlers
                            // attached in the constructor.
                            System.Windows.Forms.DialogResult Result = RemoteBluetoothDiscover.ShowDialog();

                            // An OK result moves on to reading the instrument header; any other
                            // result removes this tab from the main window.
                            if (Result == System.Windows.Forms.DialogResult.OK)
                                RequestCommand(CommandType.HEADER_READ, null, false);
                            else
                            {
                                //If we failed to connect, remove the remote bt tab.
                                MainWindow.RemoveTabPage(this);
                            }
                        }));
                    }
                    );

                Communication.StoppedCommunicating += new EventHandler(
                    (object Sender, EventArgs EventArguments) =>
                    {
                        MainWindow.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            // Tells the dialog the link is gone and hides any wait form still up
                            // from a pending connect request.
                            RemoteBluetoothDiscover.ReportConnectionBroken();
                            HideWaitForm();
                        }));
                    }
                    );

                Communication.ReceivingCommandResponsePacket += new ReceivingCommandResponsePacketEventHandler(
                    (Object Sender, ReceivingCommandResponsePacketEventArgs EventArguments) =>
                    {
                        // For each packet, CheckContinue decides from the command type whether
                        // receiving should go on, and its answer is written into Continue.
                        EventArguments.Continue = CheckContinue(EventArguments.CommandType);
                    }
                    );

                Communication.ReceivedCommandResponse += new ReceivedCommandResponseEventHandler(
                    (Object Sender, ReceivedCommandResponseEventArgs EventArguments) =>
                    {
                        // Complete responses go to HandleCommandResponse; the four server response
                        // types have their own HandleMessage overloads below.
                        HandleCommandResponse(EventArguments.CommandResponse);
                    }
                    );

                Communication.ReceivedCommandResponsePacket += new ReceivedCommandResponsePacketEventHandler(
                    (Object Sender, ReceivedCommandResponsePacketEventArgs EventArguments) =>
                    {
                        // Progress is counted in packets, for example 3 of 12 packets received for
                        // that command type.
                        ReportDownloadProgress(EventArguments.CommandType, EventArguments.NumberOfPackets, EventArguments.TotalNumberOfPackets);
                    }
                    );

                Communication.ThreadException += new ThreadExceptionEventHandler(
                    (Object Sender, ThreadExceptionEventArgs EventArguments) =>
                    {
                        // Only the exception message is shown, and it is posted asynchronously so
                        // the raising thread is not held up by the message box.
                        BeginInvokeErrorMessageBox(EventArguments.Exception.Message);
                    }
                    );

                // All handlers are attached before starting, so StartedCommunicating and early
                // responses are never raised with nobody listening.
                Communication.StartCommunicate();
            }
        }

        public override void Disconnect()
        {
            if (Communication != null)
            {
                // Stops without waiting for communication to wind down; nulling the field lets a
                // later Connect build a new object.
                Communication.StopCommunicateWithoutWaiting();
                Communication = null;
            }
        }

        protected override void HandleErrorMessage(ErrorMessage message)
        {
            // The base class handles the error first. The command type then picks which pending
            // dialog operation is reported as failed; types other than the four server commands
            // get no dialog report.
            base.HandleErrorMessage(message);

            if (message.Type == CommandType.SERVER_DISCOVER)
                RemoteBluetoothDiscover.ReportServerDiscoverRequestCompleted(false, null);
            else if (message.Type == CommandType.SERVER_ASK)
                RemoteBluetoothDiscover.ReportServerAskRequestCompleted(false, null);
            else if (message.Type == CommandType.SERVER_CONNECT)
                RemoteBluetoothDiscover.ReportServerConnectRequestCompleted(false);
            else if (message.Type == CommandType.SERVER_DISCONNECT)
                RemoteBluetoothDiscover.ReportServerDisconnectRequestCompleted(false);
        }

        /// <summary>
        /// Requests for a specific command to take place.
        /// </summary>
        /// <param name="type">The command to initiate.</param>
        /// <param name="args">Any arguments to give the command.</param>
        /// <param name="usurp">Whether that command will occur immediately despite what's in front of the queue.</param>
        public override void RequestCommand(CommandType type, CommandArgs args, bool usurp = false)
        {
            // Forwards to the communication queue, where usurp true puts the command ahead of what
            // is queued. Communication must already have been set by Connect.
            Communication.Request(type, args, usurp);
        }

        public override void RequestCommand(CommandType type, CommandArgs args, bool usurp, DateTime executeTime)
        {
            // Timed execution is not offered for this tab; any call that gives an execute time
            // throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Handles a ServerDiscoverResponse Message.
        /// </summary>
        public void HandleMessage(ServerDiscoverResponse message)
        {
            // Copies the device name list into an array and reports a successful discover to the
            // dialog.
            RemoteBluetoothDiscover.ReportServerDiscoverRequestCompleted(true, message.DeviceNames.ToArray());
        }

        /// <summary>
        /// Handles a ServerAskResponse Message.
        /// </summary>
        public void HandleMessage(ServerAskResponse message)
        {
            RemoteBluetoothDiscover.ReportServerAskRequestCompleted(true, message.DeviceName);
        }

        /// <summary>
        /// Handles a ServerConnectResponse Message.
        /// </summary>
        public void HandleMessage(ServerConnectResponse message)
        {
            // Closes the wait form opened when the connect request was sent, then reports success.
            HideWaitForm();
            RemoteBluetoothDiscover.ReportServerConnectRequestCompleted(true);
        }

        /// <summary>
        /// Handles a ServerDisconnectResponse Message.
        /// </summary>
        public void HandleMessage(ServerDisconnectResponse message)
        {
            // Reports success only; a failed disconnect arrives through HandleErrorMessage
            // instead.
            RemoteBluetoothDiscover.ReportServerDisconnectRequestCompleted(true);
        }
    }
}

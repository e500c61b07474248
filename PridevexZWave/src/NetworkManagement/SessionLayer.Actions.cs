using System;
using System.Collections.Generic;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Events;

namespace Pridevex.ZWave.NetworkManagement
{
    /// <summary>
    /// Runs ActionBase operations: Start gives the frame to send, every frame received afterwards
    /// is offered to the running actions until they are done.
    /// </summary>
    public partial class SessionLayer
    {
        private readonly List<ActionBase> mActions = new List<ActionBase>();

        public void ExecuteActionAsync(ActionBase action)
        {
            action.SessionLayer = this;
            try
            {
                lock (mActions)
                {
                    mActions.Add(action);
                }
                ActionHandlerResult result = action.Start();
                SendActionFrame(result);
            }
            catch (Exception ex)
            {
                // The caller waits on the action, not on this call: a frame that could not be
                // sent ends the action at once.
                action.SetExpired();
                RemoveCompletedActions();
                if (ExceptionReceived != null)
                {
                    ExceptionReceived(this, new ExceptionReceivedEventArgs(null, ex));
                }
            }
        }

        private void SendActionFrame(ActionHandlerResult result)
        {
            if (result != null && result.HasFrame)
            {
                mFrameLayer.Send((byte)result.FrameType, (byte)result.CommandType, result.Payload);
            }
        }

        /// <summary>
        /// Offers the frame (function id first) to every running action; true when one took it.
        /// </summary>
        private bool DispatchToActions(FrameReceivedEventArgs frame)
        {
            ActionBase[] actions;
            lock (mActions)
            {
                actions = mActions.ToArray();
            }
            if (actions.Length == 0)
            {
                return false;
            }

            byte[] data = new byte[frame.Data.Length + 1];
            data[0] = frame.CommandType;
            Array.Copy(frame.Data, 0, data, 1, frame.Data.Length);

            bool isHandled = false;
            foreach (ActionBase action in actions)
            {
                try
                {
                    ActionHandlerResult result = action.Handle(data);
                    if (result != null)
                    {
                        isHandled = true;
                        SendActionFrame(result);
                    }
                }
                catch (Exception ex)
                {
                    action.SetExpired();
                    if (ExceptionReceived != null)
                    {
                        ExceptionReceived(this, new ExceptionReceivedEventArgs(data, ex));
                    }
                }
            }
            RemoveCompletedActions();
            return isHandled;
        }

        private void RemoveCompletedActions()
        {
            lock (mActions)
            {
                mActions.RemoveAll(delegate(ActionBase action) { return action.IsCompleted; });
            }
        }

        private void ExpireActions()
        {
            lock (mActions)
            {
                foreach (ActionBase action in mActions)
                {
                    action.SetExpired();
                }
                mActions.Clear();
            }
        }
    }
}

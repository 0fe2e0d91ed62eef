using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System.Collections.Generic;
namespace Telbezo.Palplus.Scheduler.Implementation
{

    public class ActionBlockQueue
    {
        private readonly Queue<ActionBlock> actionBlockQueue = new Queue<ActionBlock>();
        /// <summary>
        /// The lock object is static, so all queue instances share it and block one another.
        /// </summary>
        private static object syncObject = new object();

        public void AddActionBlock(ActionBlock actionBlock)
        {
            lock (syncObject)
            {
                actionBlockQueue.Enqueue(actionBlock);
            }
        }

        public void AddActionBlocks(IEnumerable<ActionBlock> samples)
        {
            foreach (var actionBlock in samples)
            {
                this.AddActionBlock(actionBlock);
            }
        }

        public ActionBlock GetNextActionBlock()
        {
            // The count is read outside the lock, so another thread can empty the queue before
            // Dequeue; the count is checked again under the lock, giving null then.
            if (actionBlockQueue.Count == 0)
            {
                return null;
            }

            ActionBlock actionBlock;
            lock (syncObject)
            {
                actionBlock = actionBlockQueue.Count == 0 ? null : actionBlockQueue.Dequeue();
            }

            return actionBlock;
        }

        /// <summary>
        /// Clears the ActionBlock queue
        /// </summary>
        public void Clear()
        {
            lock (syncObject)
            {
                actionBlockQueue.Clear();
            }
        }

        /// <summary>
        /// Get the number of ActionBlocks in the queue
        /// </summary>
        public int Count
        {
            get
            { return actionBlockQueue.Count; }
        }
    }
}

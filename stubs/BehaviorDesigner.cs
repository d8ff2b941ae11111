// Stand-in for the behaviour-tree asset the scripts use: the BehaviorTree component (held by
// OrtAnimationUtil) and the task types OrtCanSeeMooseman derives from (Conditional, TaskStatus,
// TaskCategory, TaskDescription). No tree is loaded or run here: nothing in the scripts starts one.
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    /// <summary>The component that runs an agent's tree.</summary>
    public class BehaviorTree : MonoBehaviour
    {
    }
}

namespace BehaviorDesigner.Runtime.Tasks
{
    /// <summary>What a task reports after an update.</summary>
    public enum TaskStatus
    {
        Failure,
        Success,
        Running,
    }

    /// <summary>A tree task that tests something: Success when it holds, Failure when not.</summary>
    public abstract class Conditional
    {
        /// <summary>The test for one tick; a conditional with no test of its own holds.</summary>
        public virtual TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }
    }

    /// <summary>The group a task is listed under in the tree editor.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class TaskCategory : Attribute
    {
        public string Category { get; }

        public TaskCategory(string category) { Category = category; }
    }

    /// <summary>The task's description shown in the tree editor.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class TaskDescription : Attribute
    {
        public string Description { get; }

        public TaskDescription(string description) { Description = description; }
    }
}

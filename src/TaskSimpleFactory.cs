/*
 * Builds the Task subclass that matches a TaskQuiryType: common, pay or coffee. Any other value
 * logs a warning and returns null, so callers receive no task.
 */
using UnityEngine;

public class TaskSimpleFactory
{
    public TaskSimpleFactory()
    {
        
    }

    public static Task GetTask(TaskQuiryType qtype)
    {
        if(qtype == TaskQuiryType.Common_TASK)
        {
            return new Task_Common();
        }
        else if(qtype == TaskQuiryType.Pay_TASK)
        {
            return new Task_Pay();
        }
        else if(qtype == TaskQuiryType.Coffee_TASK)
        {
            return new Task_Coffee();
        }

        Debug.LogWarning("Wrong task type");
        return null;
    }
}

/*
 * Schedules sub-expressions onto instances of operation resources and returns the outcome as a
 * named list of results. ResourceSchedule first resets every sub-expression's times and every
 * Ref's interval lists. It then walks the expressions in order, giving each sub-expression the
 * earliest start at which its operands are ready and an instance is free. It records that interval
 * on the operands the sub-expression touches. The returned list has one entry per non-assignment
 * sub-expression.
 */
using System;
using System.Collections.Generic;

namespace LorreNo
{
    public class ResourceScheduleResults : List<ResourceScheduleResult>
    {
        private int _MaximumEnd = 0;
        private string _Name = "-";
        public ResourceScheduleResults()
        {
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Keeps the largest TimeEnd found so far, starting from the stored value, so an empty list
        /// gives 0; the setter ignores its value.
        /// </summary>
        public int MaximumEnd
        {
            get
            {

                foreach (ResourceScheduleResult item in this)
                {
                    if (item.TimeEnd > _MaximumEnd)
                        _MaximumEnd = item.TimeEnd;
                }
                return _MaximumEnd;
            }
            set { }
        }

        public static ResourceScheduleResults ResourceSchedule( List<SingleExpression> _MultipleExpressions, RefList _RefList )
        {
            foreach (SingleExpression item in _MultipleExpressions)
            {


                foreach (SubExpression item1 in item)
                {
                    item1.InstanceIndex = 0;
                    item1.TimeEnd = -1;
                    item1.TimeStart= -1;
                }
            }


            foreach (Ref item in _RefList)
            {
                item.InstanceFreeTimes.Clear();
                item.InstanceCount = item.InstanceCount;
                item.ModifiedList.Clear();
                item.InputList.Clear();
            }

            string operandName = string.Empty;

            int maximum = 0;
            Interval inter = new Interval();

            foreach (SingleExpression item in _MultipleExpressions)
            {
                foreach (SubExpression item1 in item)
                {
                    #region update modifiedlist assignment at Line
                    // An assignment takes no resource. Its target, OperandNames[1], is marked as
                    // written during the interval last built in the update step, which holds the
                    // previous sub-expression's start and end.
                    if (item1.OpName == "=")
                    {
                        operandName = item1.OperandNames[1];
                        if (_RefList.IsExist(operandName))
                            _RefList[operandName].ModifiedList.Add(inter);
                        continue;
                    }
                    #endregion

                    int end = 0;
                    // Finds the earliest start. A sub-expression result must have finished, a
                    // written operand waits for all earlier writes and reads, and a read operand
                    // waits only for earlier writes. For example, if x was written over 2 to 5 and
                    // read over 3 to 7, a write of x starts at 7 and a read at 5.
                    for (int j = 1; j < item1.OperandNames.Count; j++)//j=0->'=' sing, j=1-> first operand
                    {
                        operandName = item1.OperandNames[j];
                        if (!_RefList.IsExist(operandName))//it is not reference, wait for the sub expression
                        {
                            while (!item[operandName].IsReady(end))
                                end++;
                            continue;
                        }

                        // OperandModifieds is offset by one from OperandNames, so index j - 1
                        // holds the flag for operand j.
                        if (item1.OperandModifieds[j - 1])
                        {
                            foreach (Interval _interval in _RefList[operandName].ModifiedList)
                                if (_interval.TimeEnd > end)
                                    end = _interval.TimeEnd;
                            foreach (Interval _interval in _RefList[operandName].InputList)
                                if (_interval.TimeEnd > end)
                                    end = _interval.TimeEnd;
                            continue;
                        }

                        foreach (Interval _interval in _RefList[operandName].ModifiedList)
                            if (_interval.TimeEnd > end)
                                end = _interval.TimeEnd;
                    }

                    #region assign instance, start & end time
                    int instance = 0;

                    // Moves the start forward one step at a time until IsInstanceAvailable reports
                    // a free instance for this operation, which it hands back through instance.
                    while (!_RefList.IsInstanceAvailable(item1.OpName, end, ref instance, item1.Cycle))
                        end++;

                    item1.InstanceIndex = instance;

                    // Operations whose name ends in ? cannot start before everything scheduled so
                    // far has ended; with maximum 9 and operands ready at 4, the start becomes 9.
                    if (item1.OpName.EndsWith("?") && (maximum > end))
                        end = maximum;

                    item1.TimeStart = end;
                    item1.TimeEnd = end + item1.Cycle;
                    if (item1.TimeEnd > maximum) maximum = item1.TimeEnd;
                    #endregion

                    #region update ref
                    // Records this interval on each Ref operand, as a write or a read, so later
                    // sub-expressions wait on it.
                    for (int j = 1; j < item1.OperandNames.Count; j++)//j=0->'=' sing, j=1-> first operand
                    {
                        operandName = item1.OperandNames[j];

                        inter = new Interval();
                        inter.TimeStart = item1.TimeStart;
                        inter.TimeEnd = item1.TimeEnd;

                        if (_RefList.IsExist(operandName))
                        {
                            if (item1.OperandModifieds[j - 1])
                                _RefList[operandName].ModifiedList.Add(inter);
                            else
                                _RefList[operandName].InputList.Add(inter);
                        }
                    }
                    #endregion
                }

            }

            ResourceScheduleResults _ResourceScheduleResults = new ResourceScheduleResults();
            foreach (SingleExpression item in _MultipleExpressions)
            {
                foreach (SubExpression item1 in item)
                {
                    if (item1.OpName != "=")
                    {
                        string opname = item1.OpName;
                        // The trailing ? only steers scheduling and is dropped from the label, so
                        // "mul?" on instance 2 is listed as "mul(2)".
                        if (opname.EndsWith("?"))
                            opname = opname.Substring(0, opname.Length - 1);
                        _ResourceScheduleResults.Add(new ResourceScheduleResult(opname + "(" + item1.InstanceIndex.ToString() + ")", item1.TimeStart, item1.TimeEnd));
                    }
                }

            }

            return _ResourceScheduleResults;
        }
    }
}

/*
 * Keeps a queue of the last seven type numbers passed in and checks it against fixed skill
 * patterns, matched from the newest entry backwards. InitSkill must run before any add, and Start
 * must run before GetInstance or GetRepeatCount is used. AddTypeEx drops calls under 100 ms apart
 * and only reports whether a skill matches, while AddType invokes every matching skill.
 */
using System;
using UnityEngine;
using System.Collections;

public class SkillManager : MonoBehaviour
{
    private const int QUEUE_SIZE = 7;
    private const int MAGIC_TIME_NUMBER = 100;

    public GameObject skillEffectFirePrefab;
    public GameObject skillEffectWaterPrefab;
    public GameObject skillEffectWoodPrefab;
    public GameObject skillEffectStonePrefab;
    public GameObject skillEffectMetalPrefab;
    public GameObject skillEffectBlackPrefab;
    public GameObject skillEffectWhitePrefab;

    private Queue _queue;
    private ArrayList _skills;
    private int[] _tempArray;
    private DateTime _lastAddTime;
    private static SkillManager _instance;

    void Start()
    {
        _instance = this;
        _tempArray = new int[QUEUE_SIZE];
    }

    // Update is called once per frame
    void Update()
    {
    }

    public static SkillManager GetInstance()
    {
        return _instance;
    }

    public void InitSkill()
    {
        // Repeated calls keep the existing queue and skills.
        if (_queue != null)
        {
            return;
        }

        _queue = new Queue();
        _skills = new ArrayList();
        // Arguments are the id, the pattern length and the pattern, so skill n matches when the
        // two newest types are both n.
        _skills.Add(new Skill(1, 2, 1, 1));
        _skills.Add(new Skill(2, 2, 2, 2));
        _skills.Add(new Skill(3, 2, 3, 3));
        _skills.Add(new Skill(4, 2, 4, 4));
        _skills.Add(new Skill(5, 2, 5, 5));
        _skills.Add(new Skill(6, 2, 6, 6));
        _skills.Add(new Skill(7, 2, 7, 7));
    }

    public bool AddTypeEx(int type)
    {
        DateTime nowTime =  System.DateTime.Now;
        // _lastAddTime starts at DateTime.MinValue, so the first call passes. A rejected call is
        // not queued and does not move the timer.
        if(nowTime.Subtract(_lastAddTime).TotalMilliseconds < MAGIC_TIME_NUMBER)
        {
            return false;
        }
        _lastAddTime = nowTime;

        // Dropping the oldest entry keeps the queue at QUEUE_SIZE at most, which also keeps copies
        // into the size-7 scratch arrays in bounds.
        if (_queue.Count >= QUEUE_SIZE)
        {
            _queue.Dequeue();
        }

        _queue.Enqueue(type);
        DisplayQueue();

        return CheckSkillsEx();
    }

    public void AddType(int type)
    {
        if (_queue.Count >= QUEUE_SIZE)
        {
            _queue.Dequeue();
        }


        _queue.Enqueue(type);
        DisplayQueue();
        CheckSkills();
    }

    public void DisplayQueue()
    {
    }

    public bool CheckSkillsEx()
    {
        foreach (Skill skill in _skills)
        {
            if (skill.IsFit(_queue))
            {
                return true;
            }
        }
        return false;
    }

    public void CheckSkills()
    {
        foreach (Skill skill in _skills)
        {
            if (skill.IsFit(_queue))
            {
                InvokeSkill(skill.GetSkillID());
            }
        }
    }

    /// <summary>
    /// Counts how many entries at the newest end equal the newest one: queue 4,1,1,1 gives 3, and
    /// an empty queue gives 1.
    /// </summary>
    public int GetRepeatCount()
    {
        int sum = 1;
        if (_queue.Count <= 0)
        {
            return sum;
        }
        int i = 0;
        int j = 0;

        foreach (int c in _queue)
        {
            _tempArray[j++] = c;
        }
        int x = _tempArray[_queue.Count - 1];

        for (j = _queue.Count - 2; j >= 0; j--)
        {
            if (_tempArray[j] != x)
            {
                break;
            }
            sum++;
        }

        return sum;
    }

    public void InvokeSkill(int skillID)
    {
        GameObject obj;
        bool flag = false;
        
    }

    class Skill
    {
        private int _skillID;
        private int _typeCount;
        private int[] _skillTypes;
        private int[] _tempArray;

        /// <summary>
        /// arr must hold at least count values, and count must not exceed QUEUE_SIZE.
        /// </summary>
        public Skill(int skillID, int count, params int[] arr)
        {
            _skillID = skillID;
            _typeCount = count;
            _skillTypes = new int[QUEUE_SIZE];
            _tempArray = new int[QUEUE_SIZE];
            for (int i = 0; i < count; ++i)
            {
                _skillTypes[i] = arr[i];
            }
        }

        /// <summary>
        /// Copies the queue oldest first, then compares from the newest entry backwards against the
        /// pattern from its first slot onward. For queue 3,5,2,2 and pattern 2,2, the last two
        /// entries match and it returns true.
        /// </summary>
        public bool IsFit(Queue queue)
        {
            if (queue.Count < _typeCount)
            {
                return false;
            }
            int j = 0;
            int i = 0;

            foreach (int c in queue)
            {
                _tempArray[i++] = c;
            }

            i = queue.Count - 1;
            for (; i >= 0; --i)
            {
                if (_tempArray[i] != _skillTypes[j])
                {
                    return false;
                }
                j++;
                if (j == _typeCount)
                {
                    return true;
                }
            }
            return false;
        }

        public int GetSkillID()
        {
            return _skillID;
        }
    }
}

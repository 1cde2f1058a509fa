/*
 * Masks or detects listed words in a text by testing every contiguous span of characters against a
 * word set, after leaving out characters found in a second set. Init fills both sets. ReplaceText
 * and HasText then use the one shared instance and its scratch buffers, which they reset on entry
 * and before returning, so calls must not overlap.
 */
using System.Collections.Generic;
using System.Text;

public class BadWordHelper
{
    private string replaceChar = "*";
    /// <summary>
    /// Used as a set of words to match, with key and value the same string. Init never stores null
    /// or empty entries, so a span made only of skipped characters never matches.
    /// </summary>
    private Dictionary<string, string> barwordDic = new Dictionary<string, string>();
    /// <summary>
    /// Set of characters that ReplaceText leaves out of each span, so they can sit inside a word
    /// without breaking the match. HasText instead returns true as soon as one of them appears in
    /// the text.
    /// </summary>
    private Dictionary<string, string> vecDic = new Dictionary<string, string>();
    //filed for tem
    private List<int> tempIndexList = new List<int>();
    private StringBuilder tempSB = new StringBuilder();
    /// <summary>
    /// Maps each index to a one-character string of the input and is only read during the scan. The
    /// second mapping starts as a copy and receives the replacement character at masked positions.
    /// </summary>
    private Dictionary<int, string> tempIndexCharMapping = new Dictionary<int, string>();
    private Dictionary<int, string> tempChangeIndexCharMapping = new Dictionary<int, string>();
   
    public static readonly BadWordHelper instance = new BadWordHelper();
    private BadWordHelper()
    {

    }
    private void ResetTemp()
    {
        ResetTempSB();
        tempIndexList.Clear();
        tempIndexCharMapping.Clear();
        tempChangeIndexCharMapping.Clear();
    }
    private void ResetTempSB()
    {
        tempSB=tempSB.Remove(0, tempSB.Length);
    }
  
    /// <summary>
    /// Adds to both sets and can be called again to extend them. Duplicates are ignored and null or
    /// empty items are skipped, while a null list throws on enumeration.
    /// </summary>
    public void Init(IEnumerable<string> vecList,IEnumerable<string> badWordList)
    {
        foreach (var item in vecList)
        {
            if (string.IsNullOrEmpty(item))
            {
                continue;
            }
            if (!vecDic.ContainsKey(item ))
            {
                vecDic.Add(item,item);
            }
        }
        string desWord;
        foreach (var item in badWordList)
        {
            if (string.IsNullOrEmpty(item))
            {
                continue;
            }
            desWord = item;
            if (!barwordDic.ContainsKey(desWord))
            {
                barwordDic.Add(desWord, desWord);
            }
        }
    }
    public string ReplaceText(string text)
    {
        ResetTemp();
        //把文不字转类型索引
        for (int i = 0; i < text.Length; i++)
        {
            tempIndexCharMapping.Add(i, text[i].ToString());
            tempChangeIndexCharMapping.Add(i, text[i].ToString());
        }
        int startIndex = 0;
        int endIndex = 1;
        int totalCount = tempIndexCharMapping.Count;
        // One past the last valid exclusive end. When endIndex reaches it, the window has grown to
        // the end of the text and the start moves on.
        int tempTotalCount = totalCount + 1;
        var detectCount = 0;
        // For "abc" the windows are [0,1) "a", [0,2) "ab", [0,3) "abc", then [1,2), [1,3) and
        // [2,3), so all n(n+1)/2 spans are tested. An empty text skips the loop and returns an
        // empty string.
        while (startIndex < totalCount)
        {
            tempIndexList.Clear();
            // The current window is collected before endIndex moves. For example, with "*" in the
            // skip set, "a*b" gives indices 0 and 2 and the candidate "ab".
            for (int i = startIndex; i < endIndex; i++)
            {
                if (!vecDic.ContainsKey(tempIndexCharMapping[i]))
                {
                    tempIndexList.Add(i);
                }
            }
            endIndex++;
            if (endIndex == tempTotalCount)
            {
                startIndex++;
                endIndex = startIndex + 1;
                if (endIndex>totalCount)
                {
                    endIndex = totalCount;
                }
            }
            for (int i = 0; i < tempIndexList.Count; i++)
            {
                tempSB.Append(tempIndexCharMapping[tempIndexList[i]]);
            }
            if (barwordDic.ContainsKey( tempSB.ToString()))
            {
                // Each mapped value is one character, so the builder length equals the index count
                // and detectCount is 0. Every collected index is masked, while skipped characters
                // between them keep their own value.
                detectCount = tempIndexList.Count - tempSB.Length;
                //叠字检测
                for (int j = detectCount; j < tempIndexList.Count; j++)
                {
                    tempChangeIndexCharMapping[tempIndexList[j]] = replaceChar;
                }
            }
            ResetTempSB();
        }
        foreach (var item in tempChangeIndexCharMapping)
        {
            tempSB.Append(item.Value);
        }
        var result= tempSB.ToString();
        ResetTemp();
        return result;
    }

    /// <summary>
    /// Runs the same span scan as ReplaceText but returns true at the first span found in the word
    /// set, or at the first character found in the skip set. It returns false only after every span
    /// is tested.
    /// </summary>
    public bool HasText(string text)
    {
        ResetTemp();
        //把文不字转类型索引
        for (int i = 0; i < text.Length; i++)
        {
            if (vecDic.ContainsKey(text[i].ToString()))
            {
                ResetTemp();
                return true;
            }
            tempIndexCharMapping.Add(i, text[i].ToString());
            tempChangeIndexCharMapping.Add(i, text[i].ToString());
        }
        int startIndex = 0;
        int endIndex = 1;
        int totalCount = tempIndexCharMapping.Count;
        int tempTotalCount = totalCount + 1;
        while (startIndex < totalCount)
        {
            tempIndexList.Clear();
            for (int i = startIndex; i < endIndex; i++)
            {
                if (!vecDic.ContainsKey(tempIndexCharMapping[i]))
                {
                    tempIndexList.Add(i);
                }
                else
                {
                    ResetTemp();
                    return true;
                }
            }
            endIndex++;
            if (endIndex == tempTotalCount)
            {
                startIndex++;
                endIndex = startIndex + 1;
                if (endIndex>totalCount)
                {
                    endIndex = totalCount;
                }
            }
            for (int i = 0; i < tempIndexList.Count; i++)
            {
                tempSB.Append(tempIndexCharMapping[tempIndexList[i]]);
            }
            if (barwordDic.ContainsKey(tempSB.ToString()))
            {
                ResetTemp();
                return true;
            }
            ResetTempSB();
        }
        ResetTemp();
        return false;
    }
}

/*
 * Translates UI Text at start by replacing known source phrases with one column of a language
 * table loaded from an '@'-separated text asset. ProcessCSV builds the table. UpdateTexts copies
 * the chosen column into the shared static dictionary, reads a font scale from it and rewrites
 * each Text it finds, keeping each original in a SafeText. SetLang puts those originals back
 * before applying another column, and language 0 leaves texts untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//SafeText yedek verileri saklamak için
public class SafeText
{
    public Text text;
    public string first;
    /// <summary>
    /// Captured in the constructor, so a SafeText must be built before the font size is scaled.
    /// </summary>
    public int firstSize;
    public SafeText(Text t, string f)
    {
        text = t;
        first = f;
        firstSize = t.fontSize;
    }
}
public class Dil : MonoBehaviour
{

    public TextAsset csvFile;
    /// <summary>
    /// Maps each source phrase to its text in the current language; shared by all instances and
    /// refilled on each language change.
    /// </summary>
    public static Dictionary<string, string> dictionary = new Dictionary<string, string>();
    private int langId;
    private List<List<string>> diction;
    private float fontsize = 1;
    private bool translated;
    private List<SafeText> texts;
    private int totalCount, translatedCount;
    void Start()
    {
        Debug.Log("### Dil Sistemi ###");
        langId = Database.Instance.Lang;
        ProcessCSV();
        UpdateTexts();
        Debug.Log("# Dil Sistemi Istatistik");
        Debug.Log("Kutuphane Boyutu : " + diction.Count);
        Debug.Log("Dil Sayisi : " + diction[0].Count);
        Debug.Log("Toplam : " + totalCount);
        Debug.Log("Cevirilen : " + translatedCount);
        Debug.Log("Cevirilemeyen : " + (totalCount - translatedCount));
        Debug.Log("### -SON- Dil Sistemi ###");
    }
    /// <summary>
    /// Sayfadaki tüm textleri bulur ve çevirisini yapar
    /// </summary>
    private void UpdateTexts()
    {
        // Column 0 holds the source phrases, so language 0 needs no change.
        if (langId == 0)
            return;

        UpdateDictionary();
        texts = new List<SafeText>();
        try
        {
            // font_size is a percentage: 120 gives a scale of 1.2. If the entry is missing or not
            // a number, the error is logged and the previous scale stays.
            fontsize = (int.Parse(Dil.dictionary["font_size"]) / 100f);
        }catch(System.Exception ex)
        {
            Debug.Log("HATA:"+ex);
        }
            
        // FindObjectsOfTypeAll also returns inactive objects, so hidden panels are translated too.
        Text[] textbox = Resources.FindObjectsOfTypeAll<Text>();
        foreach (Text str in textbox)
        {
            Process(str);
        }
        translated = true;
    }
    private void UpdateTextsBack()
    {
        if (!translated)
            return;
        foreach (SafeText i in texts)
        {
            i.text.text = i.first;
            i.text.fontSize = i.firstSize;
        }
        translated = false;
    }
    private void Process(Text txt)
    {
        // These counters are never reset, so the statistics add up across SetLang calls.
        totalCount++;
        string bch = txt.text;
        // The first key found anywhere in the text wins, and only that key is replaced, at every
        // place it occurs.
        for (int i = 0; i < diction.Count; i++)
        {
            if (bch.IndexOf(diction[i][0]) != -1)
            {
                translatedCount++;
                texts.Add(new SafeText(txt, txt.text));
                txt.text = bch.Replace(diction[i][0], diction[i][langId]);
                // The scaled size is truncated: 25 at a scale of 1.2 becomes 30, and 25 at 1.1
                // becomes 27.
                txt.fontSize = (int)(txt.fontSize * fontsize);
                return;
            }
        }
        Debug.Log("[HATA] Dil verisi bulunamadı [" + txt.text + "] Dil no:" + langId);
    }
    /// <summary>
    /// CSV dosyalarını okur
    /// </summary>
    private void ProcessCSV()
    {
        string csvText = csvFile.ToString();
        // Splitting on CR and LF separately leaves an empty entry inside each CRLF pair; the empty
        // check below skips those.
        string[] lines = csvText.Split(new char[] { '\r', '\n' });
        int lno = 0;
        diction = new List<List<string>>();
        bool first = true;
        int wordc = 0;
        foreach (string line in lines)
        {
            if (line.Length == 0)
                continue;
            List<string> bcLine = new List<string>();
            string[] vals = line.Split(new char[] { '@' });
            // The first non-empty line sets the column count that every later line must match;
            // otherwise loading throws, giving the line number.
            if (first)
            {
                first = false;
                wordc = vals.Length;
            }
            else
            {
                if (wordc != vals.Length)
                    throw new UnityException("şu satırın sutun sayısı farklı :" + (lno + 1) + " standart:" + wordc + " osatır:" + vals.Length);
            }
            foreach (string val in vals)
            {
                bcLine.Add(val);
            }
            diction.Add(bcLine);
            lno++;
        }

        // Longest keys come first, so Process tries the longer of two overlapping phrases, such as
        // Play Again and Play, before the shorter.
        diction.Sort((List<string> x, List<string> y) => y[0].Length - x[0].Length);
    }

    private void UpdateDictionary()
    {
        for (int i = 0; i < diction.Count; i++)
        {
            // For a repeated key, whichever of its rows comes later after sorting sets the value.
            dictionary[diction[i][0]] = diction[i][langId];
        }
    }


    /// <summary>
    /// Database içerisindeki kaydedilmiş dil verileriyle oynayarak dil çevirisini değiştirir
    /// </summary>
    /// <param name="id">Database içerisindeki dil id'si</param>
    public void SetLang(int id)
    {
        // Texts are restored before the language changes, since the stored originals belong to
        // the old language.
        UpdateTextsBack();
        // The id is also saved, so the next Start opens in this language.
        langId = id;
        Database.Instance.Lang = id;
        UpdateTexts();
    }


}

/*
 * Builds a fixed table of Stage entries, each pairing a consecutive stage number and a computed
 * long value with an Enemy built from scaled numbers, and answers lookups by number. The private
 * constructor fills the list in one pass: hand-tuned loops cover stages 1 to 3000, then two nested
 * generators derive stages 3001 to 20000 from running totals. The static Ins property creates the
 * shared instance on first use. DestroyIns drops it, so the next Ins call rebuilds the whole
 * table, and Get scans the list for a matching number. Every value comes from constants and
 * arithmetic in the constructor.
 */
using System.Linq;

/// <summary>
/// The private constructor means an instance can only come from Ins. The instance holds nothing but
/// the list, and no code after the constructor adds to or changes it.
/// </summary>
public class StageDefine
{
    /// <summary>
    /// Shared cache behind Ins. It is null before the first Ins call and again after DestroyIns.
    /// While it is null, the next Ins call pays for building all 20000 entries.
    /// </summary>
    static StageDefine instance;
    /// <summary>
    /// Entries are in ascending stage order, one per number from 1 to 20000, with no gaps or
    /// repeats. This holds because lv starts at 1 and advances by exactly one for each Add. Get
    /// does not depend on the order; it matches by number.
    /// </summary>
    System.Collections.Generic.List<Stage> sList;


    /// <summary>
    /// All the work happens here, once per instance; the rest of the class only reads sList. The
    /// fixed bands run first, so lv reaches 3001 exactly when the generated part begins.
    /// </summary>
    private StageDefine()
    {
        sList = new System.Collections.Generic.List<Stage>();
        // Stage number counter. In the fixed bands each Add passes lv++ as its first argument, so
        // the value is read and then advanced. The bands cover contiguous ranges starting at 1, so
        // lv equals the loop variable i in every one of them and ends at 3001.
        int lv = 1;

        // Pattern used down to stage 3000: each hundred is split into five ten-stage loops, one
        // twenty-stage loop and one thirty-stage loop. Every entry is i times per-band factors
        // plus constant arguments. Changing a range bound makes lv drift from i in every later
        // band and moves where the generated part starts.
        for (int i = 1; i <= 10; i++)
        {
            // First band, all integer arithmetic. The second Stage argument is 10 * i, and the
            // first three Enemy arguments are 3 * i, i and i. Stage 1 gets 10 and Enemy(3, 1, 1,
            // 5, 0, 1.0f, 1, 0, 1); stage 10 gets 100 and Enemy(30, 10, 10, ...).
            sList.Add(new Stage(lv++, (long)(10 * i * 1), new Enemy(3 * i, (long)(1 * i * 1), (long)(1 * i * 1), 5, 0, 1.0f, 1, 0, 1)));
        }

        for (int i = 11; i <= 20; i++)
        {
            // Here 1 * i * 1.3 is a double product, and the cast truncates it toward zero. For i =
            // 11 the product is 14.3, which gives 14, so stage 11 is Stage(11, 110, Enemy(33, 14,
            // 11, 10, 10, 1.0f, 2, 0, 5)).
            sList.Add(new Stage(lv++, (long)(10 * i * 1), new Enemy(3 * i, (long)(1 * i * 1.3), (long)(1 * i * 1), 10, 10, 1.0f, 2, 0, 5)));
        }

        for (int i = 21; i <= 30; i++)
        {
            // Same formulas as the previous band with larger constants. For i = 21, 21 * 1.3 =
            // 27.3 truncates to 27, giving Stage(21, 210, Enemy(63, 27, 21, 15, 20, 1.0f, 5, 0,
            // 12)).
            sList.Add(new Stage(lv++, (long)(10 * i * 1), new Enemy(3 * i, (long)(1 * i * 1.3), (long)(1 * i * 1), 15, 20, 1.0f, 5, 0, 12)));
        }

        for (int i = 31; i <= 40; i++)
        {
            // From here the factors are float literals, so each product is computed in single
            // precision and then truncated to long. A product that lands a hair under a whole
            // number loses one in the cast, so hand-computed values can be off by one. For i = 31:
            // 31 * 10.3f is about 319.3, giving 319; 31 * 1.3f about 40.3, giving 40; 31 * 1.1f
            // about 34.1, giving 34. The first Enemy argument is 4 * 31 = 124.
            sList.Add(new Stage(lv++, (long)(i * 10.3f), new Enemy(4 * i, (long)(i * 1.3f), (long)(i * 1.1f), 20, 30, 1.0f, 8, 0, 18)));
        }

        for (int i = 41; i <= 50; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 10.5f), new Enemy(4 * i, (long)(i * 1.3f), (long)(i * 1.2f), 25, 40, 1.0f, 10, 0, 24)));
        }

        for (int i = 51; i <= 70; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 10.7f), new Enemy(4 * i, (long)(i * 1.4f), (long)(i * 1.2f), 30, 50, 1.0f, 10, 0, 30)));
        }

        for (int i = 71; i <= 100; i++)
        {
            // Thirty-stage loop closing the first hundred. For i = 71: 71 * 10.9f is about 773.9,
            // giving 773; 5 * 71 = 355; 71 * 1.4f is about 99.4, giving 99; 71 * 1.2f is about
            // 85.2, giving 85.
            sList.Add(new Stage(lv++, (long)(i * 10.9f), new Enemy(5 * i, (long)(i * 1.4f), (long)(i * 1.2f), 40, 60, 1.0f, 15, 0, 33)));
        }

        for (int i = 101; i <= 110; i++)
        {
            // From stage 101 the eighth Enemy argument changes from 0 to 10 and the factors
            // roughly double. For i = 101: 101 * 20f = 2020; 7 * 101 = 707; 101 * 1.8f is about
            // 181.8, giving 181; 101 * 1.3f is about 131.3, giving 131.
            sList.Add(new Stage(lv++, (long)(i * 20f), new Enemy(7 * i, (long)(i * 1.8f), (long)(i * 1.3f), 80, 110, 1.0f, 30, 10, 60)));
        }

        for (int i = 111; i <= 120; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 20.1f), new Enemy(7 * i, (long)(i * 1.8f), (long)(i * 1.3f), 85, 115, 1.0f, 33, 10, 65)));
        }

        for (int i = 121; i <= 130; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 20.1f), new Enemy(7 * i, (long)(i * 1.8f), (long)(i * 1.3f), 90, 120, 1.0f, 35, 10, 70)));
        }

        for (int i = 131; i <= 140; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 20.2f), new Enemy(8 * i, (long)(i * 1.9f), (long)(i * 1.3f), 95, 125, 1.0f, 37, 10, 75)));
        }

        for (int i = 141; i <= 150; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 20.2f), new Enemy(8 * i, (long)(i * 1.9f), (long)(i * 1.3f), 100, 130, 1.0f, 40, 10, 80)));
        }

        for (int i = 151; i <= 170; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 20.4f), new Enemy(8 * i, (long)(i * 2.0f), (long)(i * 1.4f), 105, 135, 1.0f, 42, 10, 85)));
        }

        for (int i = 171; i <= 200; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 20.7f), new Enemy(9 * i, (long)(i * 2.0f), (long)(i * 1.4f), 110, 140, 1.0f, 45, 10, 90)));
        }

        for (int i = 201; i <= 210; i++)
        {
            // From stage 201 the Stage factor moves into the 30 range. For i = 201: 201 * 30.4f is
            // about 6110.4, giving 6110; 16 * 201 = 3216; 201 * 3.1f is about 623.1, giving 623;
            // 201 * 1.7f is about 341.7, giving 341.
            sList.Add(new Stage(lv++, (long)(i * 30.4f), new Enemy(16 * i, (long)(i * 3.1f), (long)(i * 1.7f), 150, 170, 1.0f, 90, 10, 130)));
        }

        for (int i = 211; i <= 220; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 30.4f), new Enemy(17 * i, (long)(i * 3.4f), (long)(i * 1.7f), 160, 175, 1.0f, 91, 10, 135)));
        }

        for (int i = 221; i <= 230; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 30.4f), new Enemy(17 * i, (long)(i * 3.5f), (long)(i * 1.7f), 170, 180, 1.0f, 92, 10, 140)));
        }

        for (int i = 231; i <= 240; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 30.4f), new Enemy(17 * i, (long)(i * 3.6f), (long)(i * 1.8f), 180, 185, 1.0f, 94, 10, 145)));
        }

        for (int i = 241; i <= 250; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 30.5f), new Enemy(18 * i, (long)(i * 3.7f), (long)(i * 1.8f), 190, 190, 1.0f, 96, 10, 150)));
        }

        for (int i = 251; i <= 270; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 30.5f), new Enemy(18 * i, (long)(i * 3.8f), (long)(i * 1.9f), 200, 195, 1.0f, 98, 10, 155)));
        }

        for (int i = 271; i <= 300; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 30.6f), new Enemy(19 * i, (long)(i * 3.9f), (long)(i * 1.9f), 210, 200, 1.0f, 100, 10, 160)));
        }

        for (int i = 301; i <= 310; i++)
        {
            // From stage 301 the eighth Enemy argument is 20 and the Stage factor is in the 40
            // range. For i = 301: 301 * 40.2f is about 12100.2, giving 12100; 21 * 301 = 6321; 301
            // * 5.1f is about 1535.1, giving 1535.
            sList.Add(new Stage(lv++, (long)(i * 40.2f), new Enemy(21 * i, (long)(i * 5.1f), (long)(i * 2.2f), 250, 280, 1.0f, 130, 20, 270)));
        }

        for (int i = 311; i <= 320; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 40.2f), new Enemy(21 * i, (long)(i * 5.2f), (long)(i * 2.2f), 260, 290, 1.0f, 140, 20, 280)));
        }

        for (int i = 321; i <= 330; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 40.3f), new Enemy(22 * i, (long)(i * 5.3f), (long)(i * 2.2f), 270, 300, 1.0f, 150, 20, 290)));
        }

        for (int i = 331; i <= 340; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 40.3f), new Enemy(22 * i, (long)(i * 5.4f), (long)(i * 2.3f), 280, 310, 1.0f, 160, 20, 300)));
        }

        for (int i = 341; i <= 350; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 40.4f), new Enemy(23 * i, (long)(i * 5.5f), (long)(i * 2.3f), 290, 320, 1.0f, 170, 20, 310)));
        }

        for (int i = 351; i <= 370; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 40.4f), new Enemy(23 * i, (long)(i * 5.6f), (long)(i * 2.4f), 300, 330, 1.0f, 180, 20, 320)));
        }

        for (int i = 371; i <= 400; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 40.5f), new Enemy(24 * i, (long)(i * 5.7f), (long)(i * 2.4f), 310, 340, 1.0f, 190, 20, 330)));
        }

        for (int i = 401; i <= 410; i++)
        {
            // For i = 401: 401 * 50f = 20050; 35 * 401 = 14035; 401 * 7.0f = 2807; 401 * 2.8f is
            // about 1122.8, giving 1122. The remaining arguments are 460, 450, 1.0f, 320, 20, 450.
            sList.Add(new Stage(lv++, (long)(i * 50f), new Enemy(35 * i, (long)(i * 7.0f), (long)(i * 2.8f), 460, 450, 1.0f, 320, 20, 450)));
        }

        for (int i = 411; i <= 420; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 50f), new Enemy(35 * i, (long)(i * 7.0f), (long)(i * 2.8f), 480, 460, 1.0f, 330, 20, 470)));
        }

        for (int i = 421; i <= 430; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 50f), new Enemy(35 * i, (long)(i * 7.1f), (long)(i * 2.8f), 500, 470, 1.0f, 340, 20, 490)));
        }

        for (int i = 431; i <= 440; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 50.1f), new Enemy(36 * i, (long)(i * 7.1f), (long)(i * 2.9f), 520, 480, 1.0f, 350, 20, 510)));
        }

        for (int i = 441; i <= 450; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 50.1f), new Enemy(37 * i, (long)(i * 7.2f), (long)(i * 2.9f), 540, 490, 1.0f, 360, 20, 530)));
        }

        for (int i = 451; i <= 470; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 50.2f), new Enemy(37 * i, (long)(i * 7.2f), (long)(i * 2.9f), 560, 500, 1.0f, 370, 20, 550)));
        }

        for (int i = 471; i <= 500; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 50.2f), new Enemy(38 * i, (long)(i * 7.3f), (long)(i * 2.9f), 580, 510, 1.0f, 380, 20, 570)));
        }

        for (int i = 501; i <= 510; i++)
        {
            // Stage 501 opens the first band whose sixth Enemy argument is 0.9f instead of 1.0f,
            // and the eighth becomes 25. For i = 501: 501 * 60.3f is about 30210.3, giving 30210;
            // 50 * 501 = 25050; 501 * 9.8f is about 4909.8, giving 4909; 501 * 3.1f is about
            // 1553.1, giving 1553.
            sList.Add(new Stage(lv++, (long)(i * 60.3f), new Enemy(50 * i, (long)(i * 9.8f), (long)(i * 3.1f), 720, 800, 0.9f, 530, 25, 800)));
        }

        for (int i = 511; i <= 520; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 60.4f), new Enemy(50 * i, (long)(i * 9.8f), (long)(i * 3.1f), 750, 830, 0.9f, 550, 25, 830)));
        }

        for (int i = 521; i <= 530; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 60.4f), new Enemy(51 * i, (long)(i * 9.8f), (long)(i * 3.2f), 780, 860, 0.9f, 570, 25, 860)));
        }

        for (int i = 531; i <= 540; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 60.4f), new Enemy(51 * i, (long)(i * 9.8f), (long)(i * 3.2f), 810, 890, 0.9f, 590, 25, 890)));
        }

        for (int i = 541; i <= 550; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 60.5f), new Enemy(52 * i, (long)(i * 9.8f), (long)(i * 3.3f), 840, 920, 0.9f, 610, 25, 920)));
        }

        for (int i = 551; i <= 570; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 60.5f), new Enemy(52 * i, (long)(i * 9.9f), (long)(i * 3.3f), 870, 950, 0.9f, 620, 25, 950)));
        }

        for (int i = 571; i <= 600; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 60.6f), new Enemy(53 * i, (long)(i * 9.9f), (long)(i * 3.4f), 900, 980, 0.9f, 630, 25, 980)));
        }

        for (int i = 601; i <= 610; i++)
        {
            // For i = 601: 601 * 70.8f is about 42550.8, giving 42550; 65 * 601 = 39065; 601 *
            // 11.1f is about 6671.1, giving 6671; 601 * 3.8f is about 2283.8, giving 2283.
            sList.Add(new Stage(lv++, (long)(i * 70.8f), new Enemy(65 * i, (long)(i * 11.1f), (long)(i * 3.8f), 1100, 1200, 0.9f, 800, 25, 1200)));
        }

        for (int i = 611; i <= 620; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 70.8f), new Enemy(67 * i, (long)(i * 11.3f), (long)(i * 3.8f), 1140, 1240, 0.9f, 820, 25, 1240)));
        }

        for (int i = 621; i <= 630; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 70.9f), new Enemy(69 * i, (long)(i * 11.5f), (long)(i * 3.9f), 1180, 1280, 0.9f, 840, 25, 1280)));
        }

        for (int i = 631; i <= 640; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 70.9f), new Enemy(71 * i, (long)(i * 11.7f), (long)(i * 3.9f), 1220, 1320, 0.9f, 860, 25, 1320)));
        }

        for (int i = 641; i <= 650; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 80.1f), new Enemy(73 * i, (long)(i * 11.9f), (long)(i * 4.0f), 1260, 1360, 0.9f, 880, 25, 1360)));
        }

        for (int i = 651; i <= 670; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 80.3f), new Enemy(75 * i, (long)(i * 12.1f), (long)(i * 4.1f), 1300, 1400, 0.9f, 900, 25, 1400)));
        }

        for (int i = 671; i <= 700; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 80.4f), new Enemy(77 * i, (long)(i * 12.3f), (long)(i * 4.2f), 1340, 1440, 0.9f, 920, 25, 1440)));
        }

        for (int i = 701; i <= 710; i++)
        {
            // From stage 701 the eighth Enemy argument is 30; the sixth stays 0.9f through stage
            // 800. For i = 701: 701 * 90.7f is about 63580.7, giving 63580; 90 * 701 = 63090; 701
            // * 15.0f = 10515; 701 * 4.5f = 3154.5, giving 3154.
            sList.Add(new Stage(lv++, (long)(i * 90.7f), new Enemy(90 * i, (long)(i * 15.0f), (long)(i * 4.5f), 1680, 1790, 0.9f, 1220, 30, 1790)));
        }

        for (int i = 711; i <= 720; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 90.7f), new Enemy(92 * i, (long)(i * 15.3f), (long)(i * 4.5f), 1730, 1840, 0.9f, 1240, 30, 1840)));
        }

        for (int i = 721; i <= 730; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 90.7f), new Enemy(94 * i, (long)(i * 15.6f), (long)(i * 4.5f), 1780, 1890, 0.9f, 1260, 30, 1890)));
        }

        for (int i = 731; i <= 740; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 90.7f), new Enemy(96 * i, (long)(i * 15.9f), (long)(i * 4.6f), 1830, 1940, 0.9f, 1280, 30, 1940)));
        }

        for (int i = 741; i <= 750; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 90.8f), new Enemy(98 * i, (long)(i * 16.2f), (long)(i * 4.6f), 1880, 1990, 0.9f, 1300, 30, 1990)));
        }

        for (int i = 751; i <= 770; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 90.8f), new Enemy(100 * i, (long)(i * 16.5f), (long)(i * 4.7f), 1930, 2040, 0.9f, 1320, 30, 2040)));
        }

        for (int i = 771; i <= 800; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 90.9f), new Enemy(102 * i, (long)(i * 16.8f), (long)(i * 4.8f), 1980, 2090, 0.9f, 1340, 30, 2090)));
        }

        for (int i = 801; i <= 810; i++)
        {
            // Stage 801 is where the sixth Enemy argument drops to 0.8f. For i = 801: 801 * 110f =
            // 88110; 126 * 801 = 100926; 801 * 22.2f is about 17782.2, giving 17782; 801 * 6.1f is
            // about 4886.1, giving 4886.
            sList.Add(new Stage(lv++, (long)(i * 110f), new Enemy(126 * i, (long)(i * 22.2f), (long)(i * 6.1f), 2300, 2400, 0.8f, 1840, 30, 2400)));
        }

        for (int i = 811; i <= 820; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 110.2f), new Enemy(128 * i, (long)(i * 22.2f), (long)(i * 6.1f), 2360, 2490, 0.8f, 1880, 30, 2490)));
        }

        for (int i = 821; i <= 830; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 110.4f), new Enemy(130 * i, (long)(i * 22.6f), (long)(i * 6.2f), 2420, 2580, 0.8f, 1920, 30, 2580)));
        }

        for (int i = 831; i <= 840; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 110.6f), new Enemy(132 * i, (long)(i * 22.6f), (long)(i * 6.2f), 2480, 2670, 0.8f, 1960, 30, 2670)));
        }

        for (int i = 841; i <= 850; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 110.8f), new Enemy(134 * i, (long)(i * 22.8f), (long)(i * 6.3f), 2540, 2760, 0.8f, 2000, 30, 2760)));
        }

        for (int i = 851; i <= 870; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 120f), new Enemy(136 * i, (long)(i * 22.8f), (long)(i * 6.3f), 2600, 2850, 0.8f, 2040, 30, 2850)));
        }

        for (int i = 871; i <= 900; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 120.2f), new Enemy(138 * i, (long)(i * 23.0f), (long)(i * 6.4f), 2660, 2940, 0.8f, 2080, 30, 2940)));
        }

        for (int i = 901; i <= 910; i++)
        {
            // From stage 901 the eighth Enemy argument is 40. For i = 901: 901 * 120.5f =
            // 108570.5, giving 108570; 172 * 901 = 154972; 901 * 34.3f is about 30904.3, giving
            // 30904; 901 * 7.6f is about 6847.6, giving 6847.
            sList.Add(new Stage(lv++, (long)(i * 120.5f), new Enemy(172 * i, (long)(i * 34.3f), (long)(i * 7.6f), 3380, 3800, 0.8f, 2580, 40, 3800)));
        }

        for (int i = 911; i <= 920; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 120.6f), new Enemy(176 * i, (long)(i * 34.6f), (long)(i * 7.6f), 3460, 3900, 0.8f, 2660, 40, 3900)));
        }

        for (int i = 921; i <= 930; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 120.7f), new Enemy(180 * i, (long)(i * 34.9f), (long)(i * 7.6f), 3640, 4000, 0.8f, 2740, 40, 4000)));
        }

        for (int i = 931; i <= 940; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 120.8f), new Enemy(184 * i, (long)(i * 35.2f), (long)(i * 7.7f), 3720, 4100, 0.8f, 2820, 40, 4100)));
        }

        for (int i = 941; i <= 950; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 120.9f), new Enemy(188 * i, (long)(i * 35.5f), (long)(i * 7.7f), 3800, 4200, 0.8f, 2900, 40, 4200)));
        }

        for (int i = 951; i <= 970; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 130f), new Enemy(192 * i, (long)(i * 35.8f), (long)(i * 7.8f), 3880, 4300, 0.8f, 2980, 40, 4300)));
        }

        for (int i = 971; i <= 1000; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 130.1f), new Enemy(196 * i, (long)(i * 36.1f), (long)(i * 7.9f), 3960, 4400, 0.8f, 3060, 40, 4400)));
        }

        for (int i = 1001; i <= 1010; i++)
        {
            // From stage 1001 the sixth Enemy argument is 0.7f, and the eighth is 50, which it
            // stays through stage 3000. For i = 1001: 1001 * 150.2f is about 150350.2, giving
            // 150350; 400 * 1001 = 400400; 1001 * 60.1f is about 60160.1, giving 60160; 1001 *
            // 12.5f = 12512.5, giving 12512.
            sList.Add(new Stage(lv++, (long)(i * 150.2f), new Enemy(400 * i, (long)(i * 60.1f), (long)(i * 12.5f), 10100, 10300, 0.7f, 6000, 50, 10300)));
        }

        for (int i = 1011; i <= 1020; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 150.3f), new Enemy(410 * i, (long)(i * 60.8f), (long)(i * 12.5f), 10300, 10600, 0.7f, 6050, 50, 10600)));
        }

        for (int i = 1021; i <= 1030; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 150.4f), new Enemy(420 * i, (long)(i * 61.5f), (long)(i * 12.5f), 10500, 10900, 0.7f, 6100, 50, 10900)));
        }

        for (int i = 1031; i <= 1040; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 150.5f), new Enemy(430 * i, (long)(i * 62.2f), (long)(i * 12.6f), 10700, 11200, 0.7f, 6150, 50, 11200)));
        }

        for (int i = 1041; i <= 1050; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 150.6f), new Enemy(440 * i, (long)(i * 62.9f), (long)(i * 12.6f), 10900, 11500, 0.7f, 6200, 50, 11500)));
        }

        for (int i = 1051; i <= 1070; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 150.7f), new Enemy(450 * i, (long)(i * 63.6f), (long)(i * 12.7f), 11100, 11800, 0.7f, 6250, 50, 11800)));
        }

        for (int i = 1071; i <= 1100; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 150.8f), new Enemy(460 * i, (long)(i * 64.3f), (long)(i * 12.7f), 11300, 12100, 0.7f, 6300, 50, 12100)));
        }

        for (int i = 1101; i <= 1110; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 160.5f), new Enemy(600 * i, (long)(i * 76.1f), (long)(i * 15.1f), 16200, 17300, 0.7f, 9500, 50, 17300)));
        }

        for (int i = 1111; i <= 1120; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 160.6f), new Enemy(610 * i, (long)(i * 76.9f), (long)(i * 15.1f), 16400, 17400, 0.7f, 9550, 50, 17400)));
        }

        for (int i = 1121; i <= 1130; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 160.7f), new Enemy(620 * i, (long)(i * 77.7f), (long)(i * 15.1f), 16600, 17500, 0.7f, 9600, 50, 17500)));
        }

        for (int i = 1131; i <= 1140; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 160.8f), new Enemy(630 * i, (long)(i * 78.5f), (long)(i * 15.2f), 16800, 17600, 0.7f, 9650, 50, 17600)));
        }

        for (int i = 1141; i <= 1150; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 160.9f), new Enemy(640 * i, (long)(i * 79.3f), (long)(i * 15.2f), 17000, 17700, 0.7f, 9700, 50, 17700)));
        }

        for (int i = 1151; i <= 1170; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 170f), new Enemy(650 * i, (long)(i * 80.1f), (long)(i * 15.3f), 17200, 17800, 0.7f, 9850, 50, 17800)));
        }

        for (int i = 1171; i <= 1200; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 170.1f), new Enemy(660 * i, (long)(i * 80.9f), (long)(i * 15.3f), 17400, 17900, 0.7f, 9800, 50, 17900)));
        }

        for (int i = 1201; i <= 1210; i++)
        {
            // For i = 1201: 1201 * 180.2f is about 216420.2, giving 216420; 870 * 1201 =
            // 1,044,870; 1201 * 93.1f is about 111813.1, giving 111813; 1201 * 16.5f = 19816.5,
            // giving 19816.
            sList.Add(new Stage(lv++, (long)(i * 180.2f), new Enemy(870 * i, (long)(i * 93.1f), (long)(i * 16.5f), 21200, 23300, 0.7f, 11500, 50, 23300)));
        }

        for (int i = 1211; i <= 1220; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 180.3f), new Enemy(880 * i, (long)(i * 94.0f), (long)(i * 16.6f), 21400, 23600, 0.7f, 11550, 50, 23600)));
        }

        for (int i = 1221; i <= 1230; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 180.4f), new Enemy(890 * i, (long)(i * 94.9f), (long)(i * 16.7f), 21600, 23900, 0.7f, 11600, 50, 23900)));
        }

        for (int i = 1231; i <= 1240; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 180.5f), new Enemy(900 * i, (long)(i * 95.8f), (long)(i * 16.8f), 21800, 24200, 0.7f, 11650, 50, 24200)));
        }

        for (int i = 1241; i <= 1250; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 180.6f), new Enemy(910 * i, (long)(i * 96.7f), (long)(i * 16.9f), 22000, 24500, 0.7f, 11700, 50, 24500)));
        }

        for (int i = 1251; i <= 1270; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 180.7f), new Enemy(920 * i, (long)(i * 97.6f), (long)(i * 17.0f), 22200, 24800, 0.7f, 11850, 50, 24800)));
        }

        for (int i = 1271; i <= 1300; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 180.8f), new Enemy(930 * i, (long)(i * 98.5f), (long)(i * 17.1f), 22400, 25100, 0.7f, 11800, 50, 25100)));
        }

        for (int i = 1301; i <= 1310; i++)
        {
            // For i = 1301: 1301 * 190.6f is about 247970.6, giving 247970; 1110 * 1301 =
            // 1,444,110; 1301 * 110.3f is about 143500.3, giving 143500; 1301 * 20.5f = 26670.5,
            // giving 26670.
            sList.Add(new Stage(lv++, (long)(i * 190.6f), new Enemy(1110 * i, (long)(i * 110.3f), (long)(i * 20.5f), 34100, 36000, 0.7f, 13200, 50, 36000)));
        }

        for (int i = 1311; i <= 1320; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 190.7f), new Enemy(1130 * i, (long)(i * 111.3f), (long)(i * 20.6f), 34600, 36700, 0.7f, 13300, 50, 36700)));
        }

        for (int i = 1321; i <= 1330; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 190.8f), new Enemy(1150 * i, (long)(i * 112.3f), (long)(i * 20.7f), 35100, 37400, 0.7f, 13400, 50, 37400)));
        }

        for (int i = 1331; i <= 1340; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 190.9f), new Enemy(1170 * i, (long)(i * 113.3f), (long)(i * 20.8f), 35600, 38100, 0.7f, 13500, 50, 38100)));
        }

        for (int i = 1341; i <= 1350; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200f), new Enemy(1190 * i, (long)(i * 114.3f), (long)(i * 20.9f), 36100, 38800, 0.7f, 13600, 50, 38800)));
        }

        for (int i = 1351; i <= 1370; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.1f), new Enemy(1210 * i, (long)(i * 115.3f), (long)(i * 20.0f), 36600, 39500, 0.7f, 13700, 50, 39500)));
        }

        for (int i = 1371; i <= 1400; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.2f), new Enemy(1230 * i, (long)(i * 116.3f), (long)(i * 20.1f), 37100, 40200, 0.7f, 13800, 50, 40200)));
        }

        for (int i = 1401; i <= 1410; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.3f), new Enemy(1450 * i, (long)(i * 150.3f), (long)(i * 22.2f), 57400, 58300, 0.7f, 16200, 50, 58300)));
        }

        for (int i = 1411; i <= 1420; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.4f), new Enemy(1490 * i, (long)(i * 152.5f), (long)(i * 22.3f), 58200, 59400, 0.7f, 16400, 50, 59400)));
        }

        for (int i = 1421; i <= 1430; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.5f), new Enemy(1530 * i, (long)(i * 154.7f), (long)(i * 22.4f), 59000, 60500, 0.7f, 16600, 50, 60500)));
        }

        for (int i = 1431; i <= 1440; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.6f), new Enemy(1570 * i, (long)(i * 156.9f), (long)(i * 22.5f), 59800, 61600, 0.7f, 16800, 50, 61600)));
        }

        for (int i = 1441; i <= 1450; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.7f), new Enemy(1610 * i, (long)(i * 158.1f), (long)(i * 22.6f), 60600, 62700, 0.7f, 17000, 50, 62700)));
        }

        for (int i = 1451; i <= 1470; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.8f), new Enemy(1650 * i, (long)(i * 160.3f), (long)(i * 22.7f), 61400, 63800, 0.7f, 17200, 50, 63800)));
        }

        for (int i = 1471; i <= 1500; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 200.9f), new Enemy(1690 * i, (long)(i * 162.5f), (long)(i * 22.8f), 62200, 64900, 0.7f, 17400, 50, 64900)));
        }

        for (int i = 1501; i <= 1510; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210f), new Enemy(2010 * i, (long)(i * 220.1f), (long)(i * 25.2f), 84400, 87000, 0.7f, 22300, 50, 87000)));
        }

        for (int i = 1511; i <= 1520; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.1f), new Enemy(2070 * i, (long)(i * 223.1f), (long)(i * 25.3f), 85300, 88300, 0.7f, 22600, 50, 88300)));
        }

        for (int i = 1521; i <= 1530; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.2f), new Enemy(2130 * i, (long)(i * 226.2f), (long)(i * 25.4f), 86400, 89600, 0.7f, 22900, 50, 89600)));
        }

        for (int i = 1531; i <= 1540; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.3f), new Enemy(2190 * i, (long)(i * 229.2f), (long)(i * 25.5f), 87500, 90900, 0.7f, 23200, 50, 90900)));
        }

        for (int i = 1541; i <= 1550; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.4f), new Enemy(2250 * i, (long)(i * 232.3f), (long)(i * 25.6f), 88600, 92200, 0.7f, 23500, 50, 92200)));
        }

        for (int i = 1551; i <= 1570; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.5f), new Enemy(2310 * i, (long)(i * 235.3f), (long)(i * 25.7f), 89700, 93500, 0.7f, 23800, 50, 93500)));
        }

        for (int i = 1571; i <= 1600; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.6f), new Enemy(2370 * i, (long)(i * 238.5f), (long)(i * 25.8f), 90800, 94800, 0.7f, 24100, 50, 94800)));
        }

        for (int i = 1601; i <= 1610; i++)
        {
            // Stage 1601 moves the sixth Enemy argument to 0.6f. For i = 1601: 1601 * 210.7f is
            // about 337330.7, giving 337330; 4010 * 1601 = 6,420,010; 1601 * 350.1f is about
            // 560510.1, giving 560510; 1601 * 30.2f is about 48350.2, giving 48350.
            sList.Add(new Stage(lv++, (long)(i * 210.7f), new Enemy(4010 * i, (long)(i * 350.1f), (long)(i * 30.2f), 150000, 160000, 0.6f, 50000, 50, 160000)));
        }

        for (int i = 1611; i <= 1620; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.8f), new Enemy(4100 * i, (long)(i * 353.1f), (long)(i * 30.3f), 151000, 161000, 0.6f, 50500, 50, 161000)));
        }

        for (int i = 1621; i <= 1630; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 210.9f), new Enemy(4190 * i, (long)(i * 356.2f), (long)(i * 30.4f), 152000, 162000, 0.6f, 51000, 50, 162000)));
        }

        for (int i = 1631; i <= 1640; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220f), new Enemy(4280 * i, (long)(i * 359.2f), (long)(i * 30.5f), 153000, 163000, 0.6f, 51500, 50, 163000)));
        }

        for (int i = 1641; i <= 1650; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.1f), new Enemy(4370 * i, (long)(i * 362.3f), (long)(i * 30.6f), 154000, 164000, 0.6f, 52000, 50, 164000)));
        }

        for (int i = 1651; i <= 1670; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.2f), new Enemy(4460 * i, (long)(i * 365.3f), (long)(i * 30.7f), 155000, 165000, 0.6f, 52500, 50, 165000)));
        }

        for (int i = 1671; i <= 1700; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.3f), new Enemy(4550 * i, (long)(i * 368.5f), (long)(i * 30.8f), 156000, 166000, 0.6f, 53000, 50, 166000)));
        }

        for (int i = 1701; i <= 1710; i++)
        {
            // For i = 1701: 1701 * 220.4f is about 374900.4, giving 374900; 5200 * 1701 =
            // 8,845,200; 1701 * 400.1f is about 680570.1, giving 680570; 1701 * 35.2f is about
            // 59875.2, giving 59875.
            sList.Add(new Stage(lv++, (long)(i * 220.4f), new Enemy(5200 * i, (long)(i * 400.1f), (long)(i * 35.2f), 180000, 190000, 0.6f, 55000, 50, 180000)));
        }

        for (int i = 1711; i <= 1720; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.5f), new Enemy(5300 * i, (long)(i * 406.1f), (long)(i * 35.3f), 181500, 191000, 0.6f, 55500, 50, 181500)));
        }

        for (int i = 1721; i <= 1730; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.6f), new Enemy(5400 * i, (long)(i * 412.2f), (long)(i * 35.4f), 183000, 192000, 0.6f, 56000, 50, 183000)));
        }

        for (int i = 1731; i <= 1740; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.7f), new Enemy(5500 * i, (long)(i * 418.2f), (long)(i * 35.5f), 184500, 193000, 0.6f, 56500, 50, 184500)));
        }

        for (int i = 1741; i <= 1750; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.8f), new Enemy(5600 * i, (long)(i * 424.3f), (long)(i * 35.6f), 186000, 194000, 0.6f, 57000, 50, 186000)));
        }

        for (int i = 1751; i <= 1770; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 220.9f), new Enemy(5700 * i, (long)(i * 430.3f), (long)(i * 35.7f), 187500, 195000, 0.6f, 57500, 50, 187500)));
        }

        for (int i = 1771; i <= 1800; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230f), new Enemy(5800 * i, (long)(i * 436.5f), (long)(i * 35.8f), 189000, 196000, 0.6f, 58000, 50, 189000)));
        }

        for (int i = 1801; i <= 1810; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.1f), new Enemy(6100 * i, (long)(i * 480.1f), (long)(i * 40.2f), 240000, 250000, 0.6f, 61000, 50, 240000)));
        }

        for (int i = 1811; i <= 1820; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.2f), new Enemy(6200 * i, (long)(i * 487.1f), (long)(i * 40.3f), 241500, 251500, 0.6f, 61500, 50, 241500)));
        }

        for (int i = 1821; i <= 1830; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.3f), new Enemy(6300 * i, (long)(i * 494.2f), (long)(i * 40.4f), 243000, 253000, 0.6f, 62000, 50, 243000)));
        }

        for (int i = 1831; i <= 1840; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.4f), new Enemy(6400 * i, (long)(i * 501.2f), (long)(i * 40.5f), 244500, 254500, 0.6f, 62500, 50, 244500)));
        }

        for (int i = 1841; i <= 1850; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.5f), new Enemy(6500 * i, (long)(i * 508.3f), (long)(i * 40.6f), 246000, 256000, 0.6f, 63000, 50, 246000)));
        }

        for (int i = 1851; i <= 1870; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.6f), new Enemy(6600 * i, (long)(i * 515.3f), (long)(i * 40.7f), 247500, 257500, 0.6f, 63500, 50, 247500)));
        }

        for (int i = 1871; i <= 1900; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.7f), new Enemy(6700 * i, (long)(i * 522.5f), (long)(i * 40.8f), 249000, 259000, 0.6f, 64000, 50, 249000)));
        }

        for (int i = 1901; i <= 1910; i++)
        {
            // For i = 1901: 1901 * 230.8f is about 438750.8, giving 438750; 7400 * 1901 =
            // 14,067,400; 1901 * 540.1f is about 1,026,730.1, giving 1026730; 1901 * 45.2f is
            // about 85925.2, giving 85925.
            sList.Add(new Stage(lv++, (long)(i * 230.8f), new Enemy(7400 * i, (long)(i * 540.1f), (long)(i * 45.2f), 280000, 300000, 0.6f, 68000, 50, 280000)));
        }

        for (int i = 1911; i <= 1920; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 230.9f), new Enemy(7500 * i, (long)(i * 548.1f), (long)(i * 45.3f), 281500, 301500, 0.6f, 68500, 50, 281500)));
        }

        for (int i = 1921; i <= 1930; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 240f), new Enemy(7600 * i, (long)(i * 556.2f), (long)(i * 45.4f), 283000, 303000, 0.6f, 69000, 50, 283000)));
        }

        for (int i = 1931; i <= 1940; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 240.1f), new Enemy(7700 * i, (long)(i * 564.2f), (long)(i * 45.5f), 284500, 304500, 0.6f, 69500, 50, 284500)));
        }

        for (int i = 1941; i <= 1950; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 240.2f), new Enemy(7800 * i, (long)(i * 572.3f), (long)(i * 45.6f), 286000, 306000, 0.6f, 70000, 50, 286000)));
        }

        for (int i = 1951; i <= 1970; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 240.3f), new Enemy(7900 * i, (long)(i * 580.3f), (long)(i * 45.7f), 287500, 307500, 0.6f, 70500, 50, 287500)));
        }

        for (int i = 1971; i <= 2000; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 240.4f), new Enemy(8000 * i, (long)(i * 588.5f), (long)(i * 45.8f), 289000, 309000, 0.6f, 71000, 50, 289000)));
        }

        for (int i = 2001; i <= 2010; i++)
        {
            // Stage 2001 moves the sixth Enemy argument to 0.5f, which it keeps through stage
            // 3000. For i = 2001: 2001 * 250.2f is about 500650.2, giving 500650; 12000 * 2001 =
            // 24,012,000; 2001 * 800.0f = 1,600,800; 2001 * 80.2f is about 160480.2, giving
            // 160480. The int product 12000 * i still fits in int here.
            sList.Add(new Stage(lv++, (long)(i * 250.2f), new Enemy(12000 * i, (long)(i * 800.0f), (long)(i * 80.2f), 500000, 520000, 0.5f, 100000, 50, 500000)));
        }

        for (int i = 2011; i <= 2020; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 250.3f), new Enemy(12200 * i, (long)(i * 810.0f), (long)(i * 80.3f), 502500, 521500, 0.5f, 101000, 50, 502500)));
        }

        for (int i = 2021; i <= 2030; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 250.4f), new Enemy(12400 * i, (long)(i * 820.0f), (long)(i * 80.4f), 505000, 523000, 0.5f, 102000, 50, 505000)));
        }

        for (int i = 2031; i <= 2040; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 250.5f), new Enemy(12600 * i, (long)(i * 830.0f), (long)(i * 80.5f), 507500, 524500, 0.5f, 103000, 50, 507500)));
        }

        for (int i = 2041; i <= 2050; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 250.6f), new Enemy(12800 * i, (long)(i * 840.0f), (long)(i * 80.6f), 510000, 526000, 0.5f, 104000, 50, 510000)));
        }

        for (int i = 2051; i <= 2070; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 250.7f), new Enemy(13000 * i, (long)(i * 850.0f), (long)(i * 80.7f), 512500, 527500, 0.5f, 105000, 50, 512500)));
        }

        for (int i = 2071; i <= 2100; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 250.8f), new Enemy(13200 * i, (long)(i * 860.0f), (long)(i * 80.8f), 515000, 529000, 0.5f, 106000, 50, 515000)));
        }

        for (int i = 2101; i <= 2110; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 250.9f), new Enemy(14400 * i, (long)(i * 930.0f), (long)(i * 90.2f), 527500, 540500, 0.5f, 112000, 50, 527500)));
        }

        for (int i = 2111; i <= 2120; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260f), new Enemy(14600 * i, (long)(i * 940.0f), (long)(i * 90.3f), 520000, 542000, 0.5f, 113000, 50, 520000)));
        }

        for (int i = 2121; i <= 2130; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.1f), new Enemy(14800 * i, (long)(i * 950.0f), (long)(i * 90.4f), 522500, 543500, 0.5f, 114000, 50, 522500)));
        }

        for (int i = 2131; i <= 2140; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.2f), new Enemy(15000 * i, (long)(i * 960.0f), (long)(i * 90.5f), 525000, 545000, 0.5f, 115000, 50, 525000)));
        }

        for (int i = 2141; i <= 2150; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.3f), new Enemy(15200 * i, (long)(i * 970.0f), (long)(i * 90.6f), 527500, 546500, 0.5f, 116000, 50, 527500)));
        }

        for (int i = 2151; i <= 2170; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.4f), new Enemy(15400 * i, (long)(i * 980.0f), (long)(i * 90.7f), 540000, 548000, 0.5f, 117000, 50, 540000)));
        }

        for (int i = 2171; i <= 2200; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.5f), new Enemy(15600 * i, (long)(i * 990.0f), (long)(i * 90.8f), 542500, 549500, 0.5f, 118000, 50, 542500)));
        }

        for (int i = 2201; i <= 2210; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.6f), new Enemy(16800 * i, (long)(i * 1060.0f), (long)(i * 100.2f), 555000, 562000, 0.5f, 124000, 50, 555000)));
        }

        for (int i = 2211; i <= 2220; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.7f), new Enemy(17000 * i, (long)(i * 1070.0f), (long)(i * 100.3f), 560000, 563500, 0.5f, 125000, 50, 560000)));
        }

        for (int i = 2221; i <= 2230; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.8f), new Enemy(17200 * i, (long)(i * 1080.0f), (long)(i * 100.4f), 562500, 565000, 0.5f, 126000, 50, 562500)));
        }

        for (int i = 2231; i <= 2240; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260.9f), new Enemy(17400 * i, (long)(i * 1090.0f), (long)(i * 100.5f), 565000, 566500, 0.5f, 127000, 50, 565000)));
        }

        for (int i = 2241; i <= 2250; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 260f), new Enemy(17600 * i, (long)(i * 1100.0f), (long)(i * 100.6f), 567500, 568000, 0.5f, 128000, 50, 567500)));
        }

        for (int i = 2251; i <= 2270; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.1f), new Enemy(17800 * i, (long)(i * 1110.0f), (long)(i * 100.7f), 570000, 569500, 0.5f, 129000, 50, 570000)));
        }

        for (int i = 2271; i <= 2300; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.2f), new Enemy(18000 * i, (long)(i * 1120.0f), (long)(i * 100.8f), 572500, 571000, 0.5f, 130000, 50, 572500)));
        }

        for (int i = 2301; i <= 2310; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.3f), new Enemy(19200 * i, (long)(i * 1190.0f), (long)(i * 110.2f), 585000, 583500, 0.5f, 136000, 50, 585000)));
        }

        for (int i = 2311; i <= 2320; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.4f), new Enemy(19400 * i, (long)(i * 1200.0f), (long)(i * 110.3f), 587500, 585000, 0.5f, 137000, 50, 587500)));
        }

        for (int i = 2321; i <= 2330; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.5f), new Enemy(19600 * i, (long)(i * 1210.0f), (long)(i * 110.4f), 590000, 587500, 0.5f, 138000, 50, 590000)));
        }

        for (int i = 2331; i <= 2340; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.6f), new Enemy(19800 * i, (long)(i * 1220.0f), (long)(i * 110.5f), 592500, 589000, 0.5f, 139000, 50, 592500)));
        }

        for (int i = 2341; i <= 2350; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.7f), new Enemy(20000 * i, (long)(i * 1230.0f), (long)(i * 110.6f), 595000, 591500, 0.5f, 140000, 50, 595000)));
        }

        for (int i = 2351; i <= 2370; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.8f), new Enemy(20200 * i, (long)(i * 1240.0f), (long)(i * 110.7f), 597500, 593000, 0.5f, 141000, 50, 597500)));
        }

        for (int i = 2371; i <= 2400; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 270.9f), new Enemy(20400 * i, (long)(i * 1250.0f), (long)(i * 110.8f), 600000, 594500, 0.5f, 142000, 50, 600000)));
        }

        for (int i = 2401; i <= 2410; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280f), new Enemy(21600 * i, (long)(i * 1320.0f), (long)(i * 120.2f), 612500, 616000, 0.5f, 148000, 50, 612500)));
        }

        for (int i = 2411; i <= 2420; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.1f), new Enemy(21800 * i, (long)(i * 1330.0f), (long)(i * 120.3f), 615000, 617500, 0.5f, 149000, 50, 615000)));
        }

        for (int i = 2421; i <= 2430; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.2f), new Enemy(22000 * i, (long)(i * 1340.0f), (long)(i * 120.4f), 617500, 619000, 0.5f, 150000, 50, 617500)));
        }

        for (int i = 2431; i <= 2440; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.3f), new Enemy(22200 * i, (long)(i * 1350.0f), (long)(i * 120.5f), 620000, 620500, 0.5f, 151000, 50, 620000)));
        }

        for (int i = 2441; i <= 2450; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.4f), new Enemy(22400 * i, (long)(i * 1360.0f), (long)(i * 120.6f), 622500, 622000, 0.5f, 152000, 50, 622500)));
        }

        for (int i = 2451; i <= 2470; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.5f), new Enemy(22600 * i, (long)(i * 1370.0f), (long)(i * 120.7f), 625000, 623500, 0.5f, 153000, 50, 625000)));
        }

        for (int i = 2471; i <= 2500; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.6f), new Enemy(22800 * i, (long)(i * 1380.0f), (long)(i * 120.8f), 627500, 625000, 0.5f, 154000, 50, 627500)));
        }

        for (int i = 2501; i <= 2510; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.7f), new Enemy(24000 * i, (long)(i * 1450.0f), (long)(i * 130.2f), 640000, 646000, 0.5f, 160000, 50, 640000)));
        }

        for (int i = 2511; i <= 2520; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.8f), new Enemy(24200 * i, (long)(i * 1460.0f), (long)(i * 130.3f), 642500, 648000, 0.5f, 162000, 50, 642500)));
        }

        for (int i = 2521; i <= 2530; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 280.9f), new Enemy(24400 * i, (long)(i * 1470.0f), (long)(i * 130.4f), 645000, 650000, 0.5f, 164000, 50, 645000)));
        }

        for (int i = 2531; i <= 2540; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290f), new Enemy(24600 * i, (long)(i * 1480.0f), (long)(i * 130.5f), 647500, 652000, 0.5f, 166000, 50, 647500)));
        }

        for (int i = 2541; i <= 2550; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.1f), new Enemy(24800 * i, (long)(i * 1490.0f), (long)(i * 130.6f), 650000, 654000, 0.5f, 168000, 50, 650000)));
        }

        for (int i = 2551; i <= 2570; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.2f), new Enemy(25000 * i, (long)(i * 1500.0f), (long)(i * 130.7f), 652500, 656000, 0.5f, 170000, 50, 652500)));
        }

        for (int i = 2571; i <= 2600; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.3f), new Enemy(25200 * i, (long)(i * 1510.0f), (long)(i * 130.8f), 655000, 658000, 0.5f, 172000, 50, 655000)));
        }

        for (int i = 2601; i <= 2610; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.4f), new Enemy(26400 * i, (long)(i * 1580.0f), (long)(i * 140.2f), 667500, 679000, 0.5f, 178000, 50, 667500)));
        }

        for (int i = 2611; i <= 2620; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.5f), new Enemy(26600 * i, (long)(i * 1590.0f), (long)(i * 140.3f), 670000, 681000, 0.5f, 180000, 50, 670000)));
        }

        for (int i = 2621; i <= 2630; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.6f), new Enemy(26800 * i, (long)(i * 1600.0f), (long)(i * 140.4f), 672500, 683000, 0.5f, 182000, 50, 672500)));
        }

        for (int i = 2631; i <= 2640; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.7f), new Enemy(27000 * i, (long)(i * 1610.0f), (long)(i * 140.5f), 675000, 685000, 0.5f, 184000, 50, 675000)));
        }

        for (int i = 2641; i <= 2650; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.8f), new Enemy(27200 * i, (long)(i * 1620.0f), (long)(i * 140.6f), 677500, 687000, 0.5f, 186000, 50, 677500)));
        }

        for (int i = 2651; i <= 2670; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 290.9f), new Enemy(27400 * i, (long)(i * 1630.0f), (long)(i * 140.7f), 680000, 689000, 0.5f, 188000, 50, 680000)));
        }

        for (int i = 2671; i <= 2700; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300f), new Enemy(27600 * i, (long)(i * 1640.0f), (long)(i * 140.8f), 682500, 691000, 0.5f, 190000, 50, 682500)));
        }

        for (int i = 2701; i <= 2710; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.1f), new Enemy(28800 * i, (long)(i * 1710.0f), (long)(i * 150.2f), 695000, 712000, 0.5f, 196000, 50, 695000)));
        }

        for (int i = 2711; i <= 2720; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.2f), new Enemy(29000 * i, (long)(i * 1720.0f), (long)(i * 150.3f), 697500, 714000, 0.5f, 198000, 50, 697500)));
        }

        for (int i = 2721; i <= 2730; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.3f), new Enemy(29200 * i, (long)(i * 1730.0f), (long)(i * 150.4f), 700000, 716000, 0.5f, 200000, 50, 700000)));
        }

        for (int i = 2731; i <= 2740; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.4f), new Enemy(29400 * i, (long)(i * 1740.0f), (long)(i * 150.5f), 702500, 718000, 0.5f, 202000, 50, 702500)));
        }

        for (int i = 2741; i <= 2750; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.5f), new Enemy(29600 * i, (long)(i * 1750.0f), (long)(i * 150.6f), 705000, 720000, 0.5f, 204000, 50, 705000)));
        }

        for (int i = 2751; i <= 2770; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.6f), new Enemy(29800 * i, (long)(i * 1760.0f), (long)(i * 150.7f), 707500, 722000, 0.5f, 206000, 50, 707500)));
        }

        for (int i = 2771; i <= 2800; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.7f), new Enemy(30000 * i, (long)(i * 1770.0f), (long)(i * 150.8f), 710000, 724000, 0.5f, 208000, 50, 710000)));
        }

        for (int i = 2801; i <= 2810; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.8f), new Enemy(31200 * i, (long)(i * 1840.0f), (long)(i * 160.2f), 722500, 735000, 0.5f, 214000, 50, 722500)));
        }

        for (int i = 2811; i <= 2820; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 300.9f), new Enemy(31400 * i, (long)(i * 1850.0f), (long)(i * 160.3f), 725000, 737000, 0.5f, 216000, 50, 725000)));
        }

        for (int i = 2821; i <= 2830; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310f), new Enemy(31600 * i, (long)(i * 1860.0f), (long)(i * 160.4f), 727500, 739000, 0.5f, 218000, 50, 727500)));
        }

        for (int i = 2831; i <= 2840; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.1f), new Enemy(31800 * i, (long)(i * 1870.0f), (long)(i * 160.5f), 730000, 741000, 0.5f, 220000, 50, 730000)));
        }

        for (int i = 2841; i <= 2850; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.2f), new Enemy(32000 * i, (long)(i * 1880.0f), (long)(i * 160.6f), 732500, 743000, 0.5f, 222000, 50, 732500)));
        }

        for (int i = 2851; i <= 2870; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.3f), new Enemy(32200 * i, (long)(i * 1890.0f), (long)(i * 160.7f), 735000, 745000, 0.5f, 224000, 50, 735000)));
        }

        for (int i = 2871; i <= 2900; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.4f), new Enemy(32400 * i, (long)(i * 1900.0f), (long)(i * 160.8f), 737500, 747000, 0.5f, 226000, 50, 737500)));
        }

        for (int i = 2901; i <= 2910; i++)
        {
            // For i = 2901: 2901 * 310.5f = 900760.5, giving 900760; 33600 * 2901 = 97,473,600;
            // 2901 * 1960.0f = 5,685,960; 2901 * 170.2f is about 493750.2, giving 493750.
            sList.Add(new Stage(lv++, (long)(i * 310.5f), new Enemy(33600 * i, (long)(i * 1960.0f), (long)(i * 170.2f), 750000, 758000, 0.5f, 230000, 50, 750000)));
        }

        for (int i = 2911; i <= 2920; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.6f), new Enemy(33800 * i, (long)(i * 1970.0f), (long)(i * 170.3f), 752500, 760000, 0.5f, 232000, 50, 752500)));
        }

        for (int i = 2921; i <= 2930; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.7f), new Enemy(34000 * i, (long)(i * 1980.0f), (long)(i * 170.4f), 755000, 762000, 0.5f, 234000, 50, 755000)));
        }

        for (int i = 2931; i <= 2940; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.8f), new Enemy(34200 * i, (long)(i * 1990.0f), (long)(i * 170.5f), 757500, 764000, 0.5f, 236000, 50, 757500)));
        }

        for (int i = 2941; i <= 2950; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310.9f), new Enemy(34400 * i, (long)(i * 2000.0f), (long)(i * 170.6f), 760000, 766000, 0.5f, 238000, 50, 760000)));
        }

        for (int i = 2951; i <= 2970; i++)
        {
            sList.Add(new Stage(lv++, (long)(i * 310f), new Enemy(34600 * i, (long)(i * 2010.0f), (long)(i * 170.7f), 762500, 768000, 0.5f, 240000, 50, 762500)));
        }

        for (int i = 2971; i <= 3000; i++)
        {
            // Last fixed band. For i = 3000: 3000 * 310.1f is about 930300, giving 930300; 34800 *
            // 3000 = 104,400,000, the largest int product in the fixed bands; 3000 * 2020.0f =
            // 6,060,000; 3000 * 170.8f is about 512400, giving 512400. lv leaves this loop at
            // 3001.
            sList.Add(new Stage(lv++, (long)(i * 310.1f), new Enemy(34800 * i, (long)(i * 2020.0f), (long)(i * 170.8f), 765000, 770000, 0.5f, 242000, 50, 765000)));
        }

        // Float factor for the second Stage argument in both generators, larger than any factor in
        // the fixed bands. Repeated += 0.075f and += 0.01f steps build up float rounding, so it
        // ends near 452.5 after the first generator and near 453.5 after the second rather than
        // exactly there.
        float multiplier = 400;

        // Running totals carried through both generators and never reset between them; each
        // emitted stage takes their current values. enemyHp, enemyAtk and enemyDef are multiplied
        // by the stage number when passed, which is long arithmetic because these fields are long.
        long enemyHp = 50000;
        long enemyAtk = 2500;
        long enemyDef = 200;
        // enemyHit becomes the fourth, fifth and ninth Enemy arguments of every generated stage,
        // and enemyCc the seventh. Neither is multiplied by lv.
        long enemyHit = 1000000;
        long enemyCc = 300000;

        // First generator: 7 outer passes × 10 × 10 × 10 = 7000 stages, numbered 3001 to 10000.
        // Each outer pass raises the totals by a percentage, each middle pass adds a flat step,
        // and each inner pass adds a smaller flat step. The innermost loop emits ten stages that
        // share the same totals.
        for (int i = 0; i < 7; i++)
        {
            // enemyHp skips its 25% raise on pass 0, while the three raises below run on every
            // pass. At the end of pass 0, enemyHp is 50000 + 10 × (2000 + 10 × 300) = 100000. Pass
            // 1 raises it to 125000, and its steps bring it to 175000.
            if (i != 0)
            {
                // 0.25f is exact in float and the totals stay small enough for exact float
                // products, so the only loss is the cast's truncation. On pass 3, 268750 * 0.25 =
                // 67187.5 adds 67187, giving 335937 before that pass's steps. Traced through all
                // seven passes, enemyHp ends at 944,407.
                enemyHp += (long)(enemyHp * 0.25f);
            }
            // Worked example for the first pass: enemyAtk becomes 2500 + 625 = 3125, enemyHit
            // 1,250,000 and enemyCc 375,000. The 25% part is truncated to a whole number before
            // it is added.
            enemyAtk += (long)(enemyAtk * 0.25f);
            enemyHit += (long)(enemyHit * 0.25f);
            enemyCc += (long)(enemyCc * 0.25f);

            // Ten steps of 100 stages each per outer pass.
            for (int ii = 0; ii < 10; ii++)
            {
                // Advances once per 100 stages; 70 steps of 0.075f add about 52.5 across this
                // generator.
                multiplier += 0.075f;

                // Together with the ten inner steps below, one outer pass adds 50000 to enemyHp,
                // 4000 to enemyAtk, 200 to enemyDef, 400000 to enemyHit and 300000 to enemyCc, on
                // top of the percentage raise.
                enemyHp += 2000;
                enemyAtk += 100;
                enemyDef += 10;
                enemyHit += 10000;


                // Each run of 10 stages adds a smaller step. enemyCc grows only here and in the
                // 25% raise; it gets no flat step in the loop above.
                for (int iii = 0; iii < 10; iii++)
                {
                    // The first inner step runs before any stage is emitted, so stage 3001 already
                    // includes one 2000 step and one 300 step. Its enemyAtk is 3125 + 100 + 30 =
                    // 3255, passed as 3001 * 3255 = 9,768,255. Its enemyHit is 1,263,000 and its
                    // enemyCc 378,000.
                    enemyHp += 300;
                    enemyAtk += 30;
                    // enemyDef never gets a percentage raise, so it grows linearly, by 20 per 100
                    // stages here. It starts this generator at 200 and reaches 1600 after stage
                    // 10000.
                    enemyDef = enemyDef + 1;
                    enemyHit += 3000;
                    enemyCc += 3000;

                    // The ten stages emitted here share identical totals and differ only through
                    // lv. Stage 3010 therefore gets 3010 * 52300 = 157,423,000 as its first Enemy
                    // argument, while stage 3011 sees the next inner step with enemyHp 52600. The
                    // sixth argument is 0.4f and the eighth 70 for this whole generator.
                    for (int iiii = 0; iiii < 10; iiii++)
                    {
                        // The reward and enemy values are scaled by the stage's own number. For
                        // stage 3001: reward is about 3001 * 400.075, roughly 1,200,625. The first
                        // enemy value is 3001 * 52300 = 156,952,300. The third is 3001 * 211 = 633,211.
                        sList.Add(new Stage(lv, (long)(lv * multiplier), new Enemy(lv * enemyHp, lv * enemyAtk, lv * enemyDef,
                            enemyHit, enemyHit, 0.4f, enemyCc, 70, enemyHit)));
                        // lv is advanced after the Add, not inside it, because the same expression
                        // reads lv four times. A post-increment on the first read would make the
                        // later reads see the next stage's number.
                        lv++;
                    }
                }
            }
        }

        // Second generator, continuing from the totals and the lv left by the first: 10 × 10 × 10
        // × 10 = 10000 stages, numbered 10001 to 20000. The list ends with 20000 entries. The
        // percentage raises are smaller and apply on every pass, including the first.
        for (int i = 0; i < 10; i++)
        {
            // Raises are truncated to whole numbers. With enemyHp at 944,407 coming in, 944407 *
            // 0.1f is about 94440.7, so the first raise adds 94440. enemyHp reaches a few million
            // by the end, so lv * enemyHp for late stages is in the tens of billions, past int
            // range but held in long.
            enemyHp += (long)(enemyHp * 0.1f);
            // enemyAtk, enemyHit and enemyCc rise 15% per pass against enemyHp's 10%. enemyDef
            // again gets no percentage raise.
            enemyAtk += (long)(enemyAtk * 0.15f);
            enemyHit += (long)(enemyHit * 0.15f);
            enemyCc += (long)(enemyCc * 0.15f);

            for (int ii = 0; ii < 10; ii++)
            {
                // Only 0.01f per 100 stages here, so the factor rises by about 1 over this
                // generator. At stage 20000 the product is about 20000 * 453.5 ≈ 9.07 million.
                // That is below 2^24, so the float result still resolves whole numbers before
                // truncation.
                multiplier += 0.01f;

                // With the inner steps below, each outer pass adds 35000 to enemyHp, 2500 to
                // enemyAtk, 300 to enemyDef, 250000 to enemyHit and 150000 to enemyCc.
                enemyHp += 2000;
                enemyAtk += 100;
                enemyDef += 10;
                enemyHit += 10000;

                for (int iii = 0; iii < 10; iii++)
                {
                    enemyHp += 150;
                    enemyAtk += 15;
                    // enemyDef rises by 2 per ten stages here, against 1 in the first generator.
                    // It ends at 1600 + 10 × 300 = 4600, so stage 20000 gets 20000 * 4600 =
                    // 92,000,000 as its third Enemy argument.
                    enemyDef += 2;
                    enemyHit += 1500;
                    enemyCc += 1500;

                    // For every stage from 10001 on, the sixth argument is 0.3f and the eighth 85.
                    // The fourth, fifth and ninth again all carry enemyHit unscaled.
                    for (int iiii = 0; iiii < 10; iiii++)
                    {
                        // As above, the values are scaled by the stage's own number. Products of
                        // the stage number and these values are long arithmetic, not float.
                        sList.Add(new Stage(lv, (long)(lv * multiplier), new Enemy(lv * enemyHp, lv * enemyAtk, lv * enemyDef,
                            enemyHit, enemyHit, 0.3f, enemyCc, 85, enemyHit)));
                        // Same post-Add increment as in the first generator. After the final
                        // iteration lv is 20001, and nothing reads it again.
                        lv++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the table lazily on first read. The first call pays for the full 20000-entry
    /// construction, and later calls return the same object until DestroyIns clears the field.
    /// </summary>
    public static StageDefine Ins
    {
        get
        {
            // A null field is the only trigger for building, so after DestroyIns this branch runs
            // again and a new list is built from scratch.
            if (instance == null)
            {
                instance = new StageDefine();
            }
            return instance;
        }
    }

    /// <summary>
    /// Clears the shared field and nothing else. Code still holding the old instance keeps a
    /// working table, and the next Ins call builds a separate but identical one. Since it is an
    /// instance method, the caller needs an instance to reach it.
    /// </summary>
    public void DestroyIns()
    {
        instance = null;
    }

    /// <summary>
    /// Returns the first entry whose No equals no, scanning from the front of the list. Each call
    /// can compare against up to 20000 entries, so cost grows for later stages. When nothing
    /// matches, FirstOrDefault gives the default value of Stage, which is null if Stage is a
    /// reference type.
    /// </summary>
    public Stage Get(int no)
    {
        return sList.FirstOrDefault(s => s.No == no);
    }

}

/*
 * Holds fixed per-level tables as static arrays of 36 entries each, so a zero-based running level
 * from 0 to 35 picks one value from every table. The slice recyclers read numberofSlicePerLevel
 * and yPositionofLastPlatform with the index from RingleLevelManger.CalculateRunningLevel, so that
 * index must stay below 36. Score windows for a second character, a third character and up to five
 * boosters are stored as start and end pairs in parallel tables. A slot that should never open
 * uses MAX_LIMIT as its start and MAX_LIMIT+10 as its end. The scalar and plain array fields are
 * not assigned here, so they start at zero, false or null.
 */
using UnityEngine;

namespace Ringle
{
    public static class RingleLevel
    {

        /// <summary>
        /// Sentinel score for unused window slots; 99999 is far above the highest target of 950. It
        /// is a static field, not a const, and the tables below copy its value when the class is
        /// initialized, because C# runs static initializers in textual order. It must stay declared
        /// above them or they would read 0, and changing it at run time does not change the tables.
        /// </summary>
        public static int MAX_LIMIT = 99999;

        /// <summary>
        /// Target score per level, rising from 30 at index 0 to 950 at index 35; the other tables
        /// line up with it index by index.
        /// </summary>
        public static int[] targetScore = { 30, 50, 70, 90, 100, 130, 160,
                                            190, 210,230,240,250,260,290,
                                            330,370,400,440,470,500,540,
                                            570,580,590,600,630,670,700,
                                            730,780,810,840,870,900,920,
                                            950
        };

        /// <summary>
        /// Slices each pillar's recycler lets through per level. Every entry is twice the target
        /// score at the same index, e.g. index 0 gives 60 for a target of 30 and index 35 gives
        /// 1900 for 950.
        /// </summary>
        public static int[] numberofSlicePerLevel = { 60, 100, 140, 180, 200, 260, 320,
                                                        380, 420,460,480,500,520,580,
                                                        660,740,800,880,940,1000,1080,
                                                        1140,1160,1180,1200,1260,1340,1400,
                                                        1460,1560,1620,1680,1740,1800,1840,
                                                        1900
        };

        /// <summary>
        /// World y of the finish platform per level. Every entry is the target score at the same
        /// index plus 8.75, e.g. 30 gives 38.75 and 950 gives 958.75.
        /// </summary>
        public static float[] yPositionofLastPlatform = { 38.75f, 58.75f, 78.75f, 98.75f,
                                                                  108.75f, 138.75f, 168.75f,
                                                                  198.75f, 218.75f, 238.75f,248.75f,258.75f,268.75f,
                                                                  298.75f, 338.75f, 378.75f, 408.75f, 448.75f, 478.75f,
                                                                  508.75f, 548.75f, 578.75f, 588.75f, 598.75f,608.75f, 638.75f,
                                                                  678.75f, 708.75f, 738.75f, 788.75f, 818.75f, 848.75f, 878.75f,
                                                                  908.75f, 928.75f, 958.75f
        };

        public static int currentLevelScore;

        public static bool isFirstCharacterEnabled;
        public static bool isSecondCharacterEnabled;
        public static bool isThirdCharcterIsEnabled;
        public static bool isBoosterEnabled;

        public static int secondCharcaterStartAppearanceScore;
        public static int secondCharacterEndAppearanceScore;

        public static int thirdCharacterStartAppearnceScore;
        public static int thirdCharacterEndAppearnceScore;

        public static int[] boosterAppearanceStartScore;
        public static int[] boosterAppearnaceEndScore;

        /// <summary>
        /// Score at which the second character's window opens, per level. The first four levels use
        /// MAX_LIMIT, so their window never opens. Pairs by index with the end array below, e.g.
        /// index 4 opens at 40 and closes at 70.
        /// </summary>
        public static int[] secondCharacterAppearanceStartScoreArrray =
          {
            MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, 40,
            50,60,45,40,30,70,80,80,130,160,
            110, 200, 180, 150, 220 , 280,90,80,130,170,
            140, 120, 170,130,110,90,80,70,50,150,
            120
        };

        /// <summary>
        /// Closing scores for the same windows. Most are 30 points after the start, and every
        /// unused slot is MAX_LIMIT+10, so the end still lies above its start.
        /// </summary>
        public static int[] secondCharacterAppearanceEndScoreArray =
        {
            MAX_LIMIT+10, MAX_LIMIT+10,MAX_LIMIT+10, MAX_LIMIT+10, 70,
            80,90,75,50,60,100,110,110,160,190,
            140, 230, 210,180, 250, 310,120,110,160,200,
            170, 150, 190, 160, 140, 120,110, 110,80,180,
            150
        };

        /// <summary>
        /// Third-character opening scores. Indexes 0 to 16 (levels 1 to 17) hold MAX_LIMIT, and the
        /// first real window opens at 350 on index 17.
        /// </summary>
        public static int[] thirdCharacterAppearanceStartScoreArrray =
        {
            MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT,
            MAX_LIMIT,MAX_LIMIT,MAX_LIMIT,MAX_LIMIT,MAX_LIMIT,MAX_LIMIT,MAX_LIMIT,
            MAX_LIMIT,MAX_LIMIT,MAX_LIMIT,MAX_LIMIT,350,370,390,370,200,180,360,420,
            380, 500, 260, 430, 560, 220, 180, 160,140,240,
            440
        };

        /// <summary>
        /// Third-character closing scores; each real window closes exactly 30 points after its
        /// start, e.g. index 17 runs from 350 to 380.
        /// </summary>
        public static int[] thirdCharacterAppearanceEndScoreArray = {

            MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10,
            MAX_LIMIT+10,MAX_LIMIT+10,MAX_LIMIT+10,MAX_LIMIT+10,MAX_LIMIT+10,MAX_LIMIT+10,MAX_LIMIT+10,
            MAX_LIMIT+10,MAX_LIMIT+10,MAX_LIMIT+10,MAX_LIMIT+10,380,400,420,400,230,210,390,450,
            410, 530, 290, 460, 590, 250, 210, 190,170,270,
            470
        };


        /// <summary>
        /// Booster window starts as 36 rows of five slots, with row n (marked //n) at index n-1.
        /// Within a row the used slots rise in score and the rest hold MAX_LIMIT. Rows 1 to 7 have
        /// no booster, row 8 has one at 80, and row 28 is the only row that uses all five slots.
        /// </summary>
        public static int[,] boosterAppearanceStartingScore = {
             { MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//1
             { MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//2
             { MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//3
             { MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//4
             { MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//5
             { MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//6
             { MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//7
             {  80,       MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT },//8
             {  90,       MAX_LIMIT, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//9
             {  70,        170, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//10
             { 110,        180, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//11
             {  50,        160, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//12
             {  70,        150, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//13
             {  55,         180, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//14
             {  90,         210, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//15
             { 120,         230, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//16
             { 160,         260, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//17
             {  50,         140, 280, MAX_LIMIT, MAX_LIMIT},//18
             {  70,         170, 270, MAX_LIMIT, MAX_LIMIT},//19
             {  160,          280, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//20
             {  100,           340, MAX_LIMIT, MAX_LIMIT, MAX_LIMIT},//21
             {  40,          220, 380, MAX_LIMIT, MAX_LIMIT},//22
             {  60,          140, 480, MAX_LIMIT, MAX_LIMIT},//23
             {  110,          290, 450, MAX_LIMIT, MAX_LIMIT},//24
             {  180,           360, 430, 510, MAX_LIMIT},//25
             { 140,            260,440, 530, MAX_LIMIT},//26
             { 30,             160, 320, 470, MAX_LIMIT},//27
             { 140,            260, 440, 530, 620},//28
             { 210,            330, 460, 620, MAX_LIMIT},//29
             { 80,            240, 400, 660, MAX_LIMIT},//30
             {  70,            320, 550, MAX_LIMIT, MAX_LIMIT},//31
             { 180,            380, 680, MAX_LIMIT, MAX_LIMIT},//32
             { 120,            370, 700, MAX_LIMIT, MAX_LIMIT},//33
             { 160,            420, 660, MAX_LIMIT, MAX_LIMIT},//34
             { 260,            520, 760, MAX_LIMIT, MAX_LIMIT},//35
             { 150,            620, 860, MAX_LIMIT, MAX_LIMIT},//36
        };

        /// <summary>
        /// Matching booster window ends, slot for slot, with unused slots at MAX_LIMIT+10. A window
        /// is usually 30 points long, e.g. row 10's second slot runs from 170 to 200, while row
        /// 27's first runs from 30 to 100.
        /// </summary>
        public static int[,] boosterAppearanceEndingScore = {
            { MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//1
            { MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//2
            { MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//3
            { MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//4
            { MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//5
            { MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//6
            { MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//7
            {  110,       MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10 },//8
            {  120,       MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//9
            {  100,        200, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//10
            { 140,        210, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//11
            {  80,        190, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//12
            {  100,       180, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//13
            {  85,         210, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//14
            {  120,        240, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//15
            { 150,         260, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//16
            { 190,         290, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//17
            {  80,         170, 310, MAX_LIMIT+10, MAX_LIMIT+10},//18
            {  100,         200, 300, MAX_LIMIT+10, MAX_LIMIT+10},//19
            {  190,          310, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//20
            {  130,           370, MAX_LIMIT+10, MAX_LIMIT+10, MAX_LIMIT+10},//21
            {  70,          250, 410, MAX_LIMIT+10, MAX_LIMIT+10},//22
            {  90,          170, 510, MAX_LIMIT+10, MAX_LIMIT+10},//23
            {  140,          320, 490, MAX_LIMIT+10, MAX_LIMIT+10},//24
            {  210,           390, 460, 540, MAX_LIMIT+10},//25
            { 170,            290,470, 570, MAX_LIMIT+10},//26
            { 100,            190, 350, 500, MAX_LIMIT+10},//27
            { 170,            290, 470, 560, 650},//28
            { 240,            360, 490, 650, MAX_LIMIT+10},//29
            { 110,            270, 430, 690, MAX_LIMIT+10},//30
            {  100,            350, 580, MAX_LIMIT+10, MAX_LIMIT+10},//31
            { 210,            410, 710, MAX_LIMIT+10, MAX_LIMIT+10},//32
            { 150,            400, 730, MAX_LIMIT+10, MAX_LIMIT+10},//33
            { 190,            450, 690, MAX_LIMIT+10, MAX_LIMIT+10},//34
            { 290,            550, 790, MAX_LIMIT+10, MAX_LIMIT+10},//35
            { 180,            650, 890, MAX_LIMIT+10, MAX_LIMIT+10},//36
        };
    }

}

/*
 * Evaluates formula strings of the form type{p1;p2;...} against an AxCell spreadsheet control,
 * either returning text for one cell or writing values straight into cells. The constructor parses
 * each string into a SpecialFormula. Result runs the ordinary kinds: division, sample-count text,
 * pass rates, random numbers and random filling of measured points. ImmediatelyResult runs the
 * subtotal and judgment kinds, built on the count, mean, minimum and deviation of the area 每组强度值[]
 * and on the grade cell 强度等级[]. Both try formulas in order and stop at the first result other than
 * the empty string. AChangeInsertPercentage moves the shared _col field, so later writes of the
 * same instance use the new column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENSATRA.App.v2.Utils;
using Newtonsoft.Json;
using NY.Common.Utils;
using FENSATRA.App.Models;
using AxCELL50Lib;
using NY.Cell;
using System.Drawing;
using NY.Cell.Models;
using FENSATRA.App.Business.FormulaModel;
using RandomFillingRangeType = WELMEREL.Cell.Formula.RandomFillingRangeType;

namespace FENSATRA.App.Business
{
    /// <summary>
    /// 公式
    /// </summary>
    public class Formula
    {
        /// <summary>
        /// Shared random generator. RandomNumber, AChangeInsertChoucha and GetRandomList each
        /// replace it with a fresh one from RandomUtils.CreateRandom before drawing. SinglePingDing
        /// and NewSinglePingDing draw their pass count from whichever instance is current at that
        /// moment.
        /// </summary>
        Random _random = new Random();
        /// <summary>
        /// Spreadsheet control through which every read and write in this class goes; it is set
        /// once in the constructor and never replaced.
        /// </summary>
        AxCell _cell;
        /// <summary>
        /// Parsed formulas in the order of the constructor's string list; Result and
        /// ImmediatelyResult try them in exactly this order.
        /// </summary>
        List<SpecialFormula> _formulaList;
        /// <summary>
        /// _col, _row and _sheet locate the cell that owns the formulas. Subtotal and judgment
        /// results are written at (_col, _row) on every sheet, and MultiplePingDing compares the
        /// ticked column with _col. AChangeInsertPercentage overwrites _col, so the shift lasts for
        /// the rest of this instance's life.
        /// </summary>
        int _col;
        int _row;
        int _sheet;
        /// <summary>
        /// Gates RandomNumber, SinglePingDing and NewSinglePingDing; when false they do nothing and
        /// return the empty string.
        /// </summary>
        bool _manualRefresh;
        /// <summary>
        /// When true, AChangeInsertChoucha draws a random pass count and writes the percentage
        /// beside the cell. When false, it returns the count with a blank pass field for the user.
        /// </summary>
        bool _autoFillRandom;
        /// <summary>
        /// Fraction derived from the constructor's percent, e.g. 80 becomes 0.8. It sets the lowest
        /// random pass count as the ceiling of count × rate.
        /// </summary>
        decimal _randomPassRate;
        /// <summary>
        /// 随机范围
        /// </summary>
        RandomFillingRangeType _fillingType;
        /// <summary>
        /// 几位小数以下修正 拉伸到两位
        /// </summary>
        int _pdDecimalLength;
        /// <summary>
        /// 随机填充小数位数
        /// </summary>
        int _randomDecimalDigits;

        /// <summary>
        /// Only parsing and field copying happen here; no cell is read until Result or
        /// ImmediatelyResult runs. randomPassPercent is divided by 100 in decimal arithmetic, so 85
        /// gives exactly 0.85.
        /// </summary>
        public Formula(List<string> formulaStringList, AxCell cell, int col, int row, int sheet, bool manualRefresh, bool autoFillRandom = true, int randomPassPercent = 80, RandomFillingRangeType randomFillingRangeType = RandomFillingRangeType.HasValueCells, int randomLess2DecimalDigits = 2, int randomDecimalDigits = 0)
        {
            _cell = cell;
            _formulaList = new List<SpecialFormula>();
            foreach (var formulaString in formulaStringList)
            {
                // Text before the first '{' is the type, and the text between that '{' and the
                // next '}' is split on ';'. Example: "ADivideB{0&(2,3);4}" becomes type ADivideB
                // with parameters "0&(2,3)" and "4". A string without '{' makes Split('{')[1]
                // throw IndexOutOfRangeException, so the constructor fails.
                var type = formulaString.Split('{')[0];
                var prms = formulaString.Split('{')[1].Split('}')[0].Split(';');
                SpecialFormula specialFormula = new SpecialFormula(type, prms);
                _formulaList.Add(specialFormula);
            }
            _col = col;
            _row = row;
            _sheet = sheet;
            _manualRefresh = manualRefresh;
            _autoFillRandom = autoFillRandom;
            _randomPassRate = (decimal)randomPassPercent / 100;
            _fillingType = randomFillingRangeType;
            _pdDecimalLength = randomLess2DecimalDigits;
            _randomDecimalDigits = randomDecimalDigits;
        }

        /// <summary>
        /// Holds one parsed formula. Type selects the method in Result or ImmediatelyResult, and
        /// List is passed to that method unchanged as its parameter array.
        /// </summary>
        class SpecialFormula
        {
            public SpecialFormula(string type, string[] list)
            {
                Type = type;
                List = list;
            }
            public string Type
            {
                get;
                set;
            }

            public string[] List
            {
                get;
                set;
            }
        }

        /// <summary>
        /// 计算普通公式
        /// </summary>
        public string Result()
        {
            // The first formula whose method returns something other than the empty string wins. A
            // type that matches no case leaves result empty and is skipped. Methods that work only
            // through side effects, such as the PingDing fillers, return the empty string so
            // evaluation moves on to the next formula.
            foreach (var formula in _formulaList)
            {
                string result = "";
                switch (formula.Type)
                {
                    case "ADivideB":
                        result = ADivideB(formula.List);
                        break;
                    case "AMultiplyB":
                        result = AMultiplyB(formula.List);
                        break;
                    case "AInsertChoucha":
                        result = AInsertChoucha(formula.List);
                        break;
                    case "ADivideChoucha":
                        result = ADivideChoucha(formula.List);
                        break;
                    case "AChangeInsertChoucha":
                        result = AChangeInsertChoucha(formula.List);
                        break;
                    case "AChangeAddB":
                        result = AChangeAddB(formula.List);
                        break;
                    case "RandomNumber":
                        result = RandomNumber(formula.List);
                        break;
                    case "SinglePingDing":
                        result = SinglePingDing(formula.List);
                        break;
                    case "MultiplePingDing":
                        result = MultiplePingDing(formula.List);
                        break;
                    case "NewSinglePingDing":
                        result = NewSinglePingDing(formula.List);
                        break;
                    case "NewMultiplePingDing":
                        result = NewMultiplePingDing(formula.List);
                        break;
                }
                if (result != "") return result;
            }
            return "";
        }

        /// <summary>
        /// 计算小计、判定公式
        /// </summary>
        public string ImmediatelyResult()
        {
            // Same first-wins loop as Result, over the subtotal and judgment types. TestCount,
            // TestAverage and TestMin return null, which is not equal to the empty string, so the
            // loop returns null as soon as one of them runs.
            foreach (var formula in _formulaList)
            {
                string result = "";
                switch (formula.Type)
                {
                    case "TestCount":
                        result = TestCount(formula.List);
                        break;
                    case "TestStand":
                        result = TestStand(formula.List);
                        break;
                    case "TestAverage":
                        result = TestAverage(formula.List);
                        break;
                    case "TestMin":
                        result = TestMin(formula.List);
                        break;
                    case "TestStdev":
                        result = TestStdev(formula.List);
                        break;
                    case "TestLambda1":
                        result = TestLambda1(formula.List);
                        break;
                    case "TestLambda2":
                        result = TestLambda2(formula.List);
                        break;
                    case "TestLambda3":
                        result = TestLambda3(formula.List);
                        break;
                    case "TestLambda4":
                        result = TestLambda4(formula.List);
                        break;
                    case "TestFcukLambda1Sfcu":
                        result = TestFcukLambda1Sfcu(formula.List);
                        break;
                    case "TestFcukLambda2":
                        result = TestFcukLambda2(formula.List);
                        break;
                    case "TestFcukLambda3":
                        result = TestFcukLambda3(formula.List);
                        break;
                    case "TestFcukLambda4":
                        result = TestFcukLambda4(formula.List);
                        break;
                    case "TestMfcFcukLambda1Sfcu":
                        result = TestMfcFcukLambda1Sfcu(formula.List);
                        break;
                    case "TestFcuMinLambda2fcuk":
                        result = TestFcuMinLambda2fcuk(formula.List);
                        break;
                    case "TestMfcFcukLambda3fcuk":
                        result = TestMfcFcukLambda3fcuk(formula.List);
                        break;
                    case "TestFcuMinLambda4fcuk":
                        result = TestFcuMinLambda4fcuk(formula.List);
                        break;
                    case "TestUnknownConclusion":
                        result = TestUnknownConclusion(formula.List);
                        break;
                    case "TestUnCountConclusion":
                        result = TestUnCountConclusion(formula.List);
                        break;
                    case "TestMultipleCountConclusion":
                        result = TestMultipleCountConclusion(formula.List);
                        break;
                    case "AverageHeGe":
                        result = AverageHeGe(formula.List);
                        break;
                }
                if (result != "") return result;
            }
            return "";
        }

        #region 辅助
        /// <summary>
        /// 埋入参数值形式为[&(col,sheet)]类似这种 此处返回格式&(col,row)时的值
        /// </summary>
        private string ConvertCS(string canShu)
        {
            // A parameter without '&' is a literal and is returned as is, so numbers written into
            // the formula text pass straight through to the caller's TryParse.
            if (canShu.IndexOf('&') == -1)
            {
                return canShu;
            }
            int tempInt;
            int sheet = 0;
            int row = 0;
            int col = 0;
            bool fire = true;
            try
            {
                // Example: "1&(4,7)" gives sheet 1, column 4 and row 7, and the text of that cell
                // is returned through GetCellString2. Any part that does not parse as an integer
                // yields the empty string rather than a default cell.
                if (int.TryParse(canShu.Split('&')[0], out tempInt))
                {
                    sheet = tempInt;
                }
                else
                {
                    fire = false;
                }
                // The reference form is "sheet&(col,row)".
                if (int.TryParse(canShu.Split('&')[1].TrimStart('(').TrimEnd(')').Split(',')[0], out tempInt))
                {
                    col = tempInt;
                }
                else
                {
                    fire = false;
                }
                // A reference without a comma, such as "0&(4)", throws IndexOutOfRangeException on
                // Split(',')[1]; the catch below turns that into the empty string.
                if (int.TryParse(canShu.Split('&')[1].TrimStart('(').TrimEnd(')').Split(',')[1], out tempInt))
                {
                    row = tempInt;
                }
                else
                {
                    fire = false;
                }
                if (fire)
                {
                    return _cell.GetCellString2(col, row, sheet);
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                // Any exception from splitting the text or from the cell control also gives the
                // empty string.
                return "";
            }
        }

        /// <summary>
        /// 转换格式 仅当引用的单元格为当前选中单元格时取值
        /// </summary>
        private string ConvertCSinSelect(string canShu)
        {
            // Parses the same reference form as ConvertCS, but returns a value only while the
            // referenced cell is the current cell of the control. Formulas that read their input
            // this way therefore produce an empty result whenever another cell is current.
            if (canShu.IndexOf('&') == -1)
            {
                return canShu;
            }
            int tempInt;
            int sheet = 0;
            int row = 0;
            int col = 0;
            bool fire = true;
            try
            {
                if (int.TryParse(canShu.Split('&')[0], out tempInt))
                {
                    sheet = tempInt;
                }
                else
                {
                    fire = false;
                }
                if (int.TryParse(canShu.Split('&')[1].TrimStart('(').TrimEnd(')').Split(',')[0], out tempInt))
                {
                    col = tempInt;
                }
                else
                {
                    fire = false;
                }
                if (int.TryParse(canShu.Split('&')[1].TrimStart('(').TrimEnd(')').Split(',')[1], out tempInt))
                {
                    row = tempInt;
                }
                else
                {
                    fire = false;
                }
                if (fire)
                {
                    // The value is read only when the reference is the active cell.
                    if (sheet == _cell.GetCurSheet() && col == _cell.GetCurrentCol() && row == _cell.GetCurrentRow())
                    {
                        return _cell.GetCellString2(col, row, sheet);
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 普通公式
        /// <summary>
        /// 除法
        /// </summary>
        private string ADivideB(string[] list)
        {
            // Needs at least two parameters; a null or shorter array gives the empty string.
            if (!CollectionUtils.HasLength(list) || list.Length < 2)
            {
                return "";
            }
            // Both operands may be literals or references. Example: "7;2" yields 3.5 from decimal
            // division. Text that is not a number on either side yields the empty string.
            string A = ConvertCS(list[0]);
            string B = ConvertCS(list[1]);

            decimal tempA;
            decimal tempB;
            if (Decimal.TryParse(A, out tempA) && Decimal.TryParse(B, out tempB))
            {
                // A zero divisor gives an empty result.
                if (tempB == 0) return "";
                return (tempA / tempB).ToString();
            }
            else
                return "";
        }

        /// <summary>
        ///乘法
        /// </summary>
        private string AMultiplyB(string[] list)
        {
            if (!CollectionUtils.HasLength(list) || list.Length < 2)
            {
                return "";
            }
            string A = ConvertCSinSelect(list[0]);//混凝土强度表  取值表 要比较的值
            // The active cell's text passes through DeleteTrimEnd before it is parsed as a
            // decimal.
            A = DeleteTrimEnd(A);
            string B = ConvertCS(list[1]);//乘数 大于1时直接取该值 否则取乘积的上取整
            string limitValue="";
            if (B.IndexOf('<') != -1)//B里面带有数值下限
            {
                // B may be written as "multiplier<limit"; e.g. "0.1<3" splits into multiplier 0.1
                // and integer lower limit 3.
                limitValue = B.Split('<')[1];//下限值
                B = B.Split('<')[0];
            }
            decimal tempA;
            decimal tempB;
            if (Decimal.TryParse(A, out tempA) && Decimal.TryParse(B, out tempB))
            {
                // With a limit, a product below it returns the limit: A=25 and B="0.1<3" give 2.5,
                // so "3". A=50 gives 5, which is not below 3, and falls through to the rounded-up
                // product "5". A limit that is not an integer skips the comparison and also ends
                // at the rounded-up product.
                if (limitValue != "")
                {
                    int limitInt;
                    if (int.TryParse(limitValue, out limitInt))
                    {
                        if ((tempA * tempB)<limitInt)
                        {
                            return limitInt.ToString();   
                        }
                    }
                    return Math.Ceiling(tempA * tempB).ToString();
                }
                else
                {
                    // Without a limit, a multiplier above 1 is taken as a fixed count and returned
                    // in its original text. Otherwise the product is rounded up: A=30 and B=0.15
                    // give 4.5, which returns "5".
                    if (tempB > 1)
                    {
                        return B;
                    }
                    else
                    {
                        return Math.Ceiling(tempA * tempB).ToString();
                    }
                }
            }
            else if (Decimal.TryParse(A, out tempA) && !decimal.TryParse(B, out tempB))
            {
                return B;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 抽查公式 输入框 输入抽查几套出来
        /// </summary>
        private string AInsertChoucha(string[] list)
        {
            if (!CollectionUtils.HasLength(list) || list.Length < 2)
            {
                return "";
            }
            // The active cell supplies the count and must parse as an integer. B is template text
            // whose part from the first "处" onward is kept.
            string A = ConvertCSinSelect(list[0]);
            string B = ConvertCS(list[1]);
           
            int tempB;
            if (int.TryParse(A, out tempB))
            {
                try
                {
                    string ntxq_prefix = "";//前缀 以全角分号分隔
                    // A full-width semicolon separates an optional prefix, which is kept, with its
                    // semicolon, in front of the rebuilt text.
                    if (B.IndexOf('；') != -1)
                    {
                        ntxq_prefix = B.Split('；')[0] + "；";
                        B = B.Split('；')[1];
                    }
                    string splitString = "共";
                    // The lead word stays "共" when the template contains it and becomes "抽查"
                    // otherwise.
                    if (B.IndexOf(splitString) == -1)
                    {
                        splitString = "抽查";
                    }
                    // Example: count 12 with template "抽查10处,合格9处" gives "抽查12处,合格9处". A template
                    // without "处" makes IndexOf return -1, Substring throws, and the catch returns
                    // the empty string.
                    return ntxq_prefix + splitString + tempB + B.Substring(B.IndexOf("处"));
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 抽查公式 文本格式为 抽查10套,合格10套,计算合格百分比
        /// </summary>
        private string ADivideChoucha(string[] list)
        {
            if (!CollectionUtils.HasLength(list))
            {
                return "";
            }
            // Only the first parameter is used. Its value comes from the active cell, so a
            // percentage is returned only while that cell is current.
            string A = ConvertCSinSelect(list[0]);
            try
            {
                // Text before a full-width semicolon is a prefix and is dropped before the counts
                // are read.
                if (A.IndexOf('；') != -1)
                {
                    A = A.Split('；')[1];
                }
                var splitString = "共";//添加以共为非抽查的分割符号
                if (A.IndexOf(splitString) == -1)
                {
                    splitString = "查";
                }
                // The sample count is the text between the lead word and the first "处". The pass
                // count is the text between the last "格" and the last "处".
                string A_Count = A.Substring(A.IndexOf(splitString) + 1, A.IndexOf("处") - A.IndexOf(splitString) - 1);
                string A_HeGeCount = A.Substring(A.LastIndexOf("格") + 1, A.LastIndexOf("处") - A.LastIndexOf("格") - 1);
                decimal tempA;
                decimal tempB;
                if (decimal.TryParse(A_Count, out tempA) && decimal.TryParse(A_HeGeCount, out tempB))
                {
                    // Example: "抽查10处,合格9处" gives 10 and 9, then 9/10×100 = 90, formatted with no
                    // decimals as "90%". A sample count of 0 throws DivideByZeroException in
                    // decimal division, which the catch turns into the empty string.
                    return ((tempB / tempA) * 100).ToString("f0") + "%";
                }
                return ""; ;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 抽查公式 输入单元格输入合格百分比 然后自己定抽查几套出来
        /// </summary>
        private string AChangeInsertChoucha(string[] list)
        {
            if (!CollectionUtils.HasLength(list) || list.Length < 2)
            {
                return "";
            }
            // A fresh generator is created for each call, before any of the draws below.
            _random = RandomUtils.CreateRandom();
            decimal AA = 0;
            decimal BB = 0;
            string A = ConvertCSinSelect(list[0]);//输入框 百分比值
            A = DeleteTrimEnd(A);
            string B = ConvertCS(list[1]);//几个值可选 默认全是一个值
            string B_NumLimit = "";//数值下限
            bool X_IfToday = false;//为true时全部合格
            // An optional third parameter "True" forces every sampled item to pass.
            // Convert.ToBoolean accepts only true/false text, so other text throws, and nothing in
            // this method catches it.
            if (list.Length == 3) X_IfToday = Convert.ToBoolean(list[2]);
            // As in AMultiplyB, B may carry an integer lower limit after '<'.
            if (B.IndexOf('<') != -1)//取带有数值下限的B值
            {
                B_NumLimit = B.Split('<')[1];//B值取值
                B = B.Split('<')[0];
            }
            decimal tempA;//输入框转化过来的值
            decimal tempB;//乘数
          
            // Each numeric branch returns text of the form 抽查N处,合格M处. When random filling is on,
            // it also writes M/N as a percentage one column to the right through
            // AChangeInsertPercentage.
            if (decimal.TryParse(A, out tempA) && decimal.TryParse(B, out tempB))//如果两个都是数值类型
            {
                if (B_NumLimit != "")//B带有数值下限
                {
                    int bnumint;//下限数值
                    if (int.TryParse(B_NumLimit, out bnumint))
                    {
                        // Only a product below the limit is handled here. A product at or above
                        // the limit, or a limit that is not an integer, drops to the product
                        // branch further down.
                        if (tempA * tempB < bnumint)//乘出来的值比下限小 那么要取下限值
                        {
                            if (_autoFillRandom)
                            {
                                if (X_IfToday)//全部合格
                                {
                                    AChangeInsertPercentage("100%");
                                    return "抽查" + bnumint + "处,合格" + bnumint + "处";
                                }

                                AA = bnumint;
                                // The pass count is drawn from ceiling(limit × rate) up to the
                                // limit inclusive, since Random.Next excludes its upper bound.
                                // Example: limit 5 and rate 0.8 give Next(4, 6), so 4 or 5;
                                // drawing 4 writes "80%".
                                BB = _random.Next(Convert.ToInt32(Math.Ceiling(bnumint * _randomPassRate)), bnumint + 1);

                                AChangeInsertPercentage((BB / AA * 100).ToString("f0") + "%");
                                return "抽查" + AA + "处,合格" + BB + "处";
                            }
                            else
                            {
                                // With random filling off, the count is filled in and the pass
                                // count is left as a space for the user.
                                return "抽查" + bnumint.ToString() + "处,合格 处";//下限值
                            }
                        }
                    }
                }
                else
                {
                    // A multiplier above 1 is itself the count, whatever A is, and is handled like
                    // the limit case with tempB in place of the limit.
                    if (tempB > 1)//如果是大于1的数值 直接取这个值
                    {
                        if (_autoFillRandom)//填随机数的时候
                        {
                            if (X_IfToday)//全部合格
                            {
                                AChangeInsertPercentage("100%");
                                return "抽查" + tempB + "处,合格" + tempB + "处";
                            }

                            AA = tempB;
                            BB = _random.Next(Convert.ToInt32(Math.Ceiling(tempB * _randomPassRate)), Convert.ToInt32(tempB) + 1);
                            AChangeInsertPercentage((BB / AA * 100).ToString("f0") + "%");
                            return "抽查" + AA + "处,合格" + BB + "处";
                        }
                        else
                        {
                            return "抽查" + B.ToString() + "处,合格 处";
                        }
                    }
                }
                //以下代表 两个参数都是1个数 a*b计算出来的数值
                if (_autoFillRandom)//填随机数的时候
                {
                    if (X_IfToday)//全部合格
                    {
                        AChangeInsertPercentage("100%");
                        return "抽查" + Math.Ceiling(tempA * tempB) + "处,合格" + Math.Ceiling(tempA * tempB) + "处";
                    }

                    AA = Math.Ceiling(tempA * tempB);
                    BB = _random.Next(Convert.ToInt32(Math.Ceiling(Math.Ceiling(tempA * tempB) * _randomPassRate)), Convert.ToInt32(Math.Ceiling(tempA * tempB)) + 1);

                    AChangeInsertPercentage((BB / AA * 100).ToString("f0") + "%");
                    return "抽查" + AA + "处,合格" + BB + "处";
                }
                else  return "抽查" + Math.Ceiling(tempA * tempB).ToString() + "处,合格 处";
            }
            else if (decimal.TryParse(A, out tempA) && !decimal.TryParse(B, out tempB))//第二个参数不是数值
            {
                if (B == "全")
                {
                    return "";
                }
                else
                    return "抽查 处,合格 处";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 取当前选中单元格的值 为数值时加上单位
        /// </summary>
        private string AChangeAddB(string[] list)
        {
            if (!CollectionUtils.HasLength(list))
            {
                return "";
            }


            // AChangeAddBModel.Analyze turns the parameters into a target position and unit; a
            // null model ends evaluation with the empty string.
            AChangeAddBModel model = AChangeAddBModel.Analyze(list);
            if (model == null) return "";

            // A result is produced only while the target is the current cell of the control, the
            // same active-cell rule as ConvertCSinSelect.
            if (_cell.GetCurSheet() != model.Sheet || _cell.GetCurrentCol() != model.Col || _cell.GetCurrentRow() != model.Row)
            {
                return "";
            }

            string value = StringUtils.Trim(_cell.GetCellString2(model.Col, model.Row, model.Sheet));
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            // Numeric text gets the unit appended, e.g. "12" with unit "mm" gives "12mm". Other
            // non-empty text is returned without the unit.
            if (ValidationUtils.IsNumber(value))
            {
                return string.Format("{0}{1}", value, model.Unit);
            }
            return value;
        }

        /// <summary>
        /// 随机数
        /// </summary>
        private string RandomNumber(string[] list)
        {
            _random = RandomUtils.CreateRandom();
            // Draws only during a manual refresh; otherwise the empty string lets Result move on
            // to the next formula.
            if (_manualRefresh)
            {
                if (!CollectionUtils.HasLength(list) || list.Length < 2)
                {
                    return "";
                }
                string A = ConvertCS(list[0]);
                string B = ConvertCS(list[1]);

                int tempA;
                int tempB;
                if (int.TryParse(A, out tempA) && int.TryParse(B, out tempB))
                {
                    // Both bounds are inclusive: "1;6" calls Next(1, 7), giving 1 to 6. Bounds
                    // that are not integers give the empty string.
                    return _random.Next(tempA, tempB + 1).ToString();
                }
                else
                    return "";
            }
            return "";
        }

        /// <summary>
        /// 在右侧单元格填入合格百分比
        /// </summary>
        /// <param name="Percentage"></param>
        private void AChangeInsertPercentage(string Percentage)
        {
            // The target column is one past the column that CellUtils.IsMergeRange returns for the
            // formula cell, on the same row and sheet.
            CellPosition position = CellUtils.IsMergeRange(_cell, _sheet, _col, _row);
            // _col is a field, so this shift persists. A second call moves one more column to the
            // right, and later writes in this instance use the new column.
            _col = position.Col + 1;
            // Unless the filling mode is SelectedCells, the percentage replaces only a target cell
            // that already holds non-blank text. In SelectedCells mode it is always written.
            if (_fillingType != RandomFillingRangeType.SelectedCells)
            {
                if (_cell.GetCellString(_col, _row, _sheet).Trim() != "")
                {
                    _cell.SetCellString(_col, _row, _sheet, Percentage);
                }
            }
            else
            {
                _cell.SetCellString(_col, _row, _sheet, Percentage);
            }


        }
        #endregion

        #region 小计公式
        /// <summary>
        /// 试验统计
        /// </summary>
        private string TestCount(string[] list)
        {
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int usedSheet = 0;
            string count = "";
            // GetAreaVar fills the bounds of the named area 每组强度值[]. A zero in any bound is taken
            // to mean the area was not found, and then nothing is written.
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                count = Count(startCol, startRow, endCol, endRow);
                int sheetCount = _cell.GetTotalSheets();
                // The count is written at the formula's position on every sheet; the cell is
                // cleared first and then set.
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    _cell.SetCellString(_col, _row, sheet, "");
                    _cell.SetCellString(_col, _row, sheet, count);
                }
            }
            // Returns null even after writing, which ImmediatelyResult treats as a result and
            // returns at once.
            return null;
        }

        /// <summary>
        /// 强度等级
        /// </summary>
        private string TestStand(string[] list)
        {
            int colVar = 0;
            int rowVar = 0;
            int sheetVar = 0;
            string standstr = "";
            // Copies the text of the grade cell 强度等级[] to the formula position on every sheet and
            // returns it. Without that cell variable the result is the empty string.
            if (_cell.GetCellVar(@"强度等级[]", ref colVar, ref rowVar, ref sheetVar))
            {
                int sheetCount = _cell.GetTotalSheets();
                standstr = _cell.GetCellString(colVar, rowVar, sheetVar);
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    _cell.SetCellString(_col, _row, sheet, "");
                    _cell.SetCellString(_col, _row, sheet, standstr);
                }
            }
            return standstr;
        }

        /// <summary>
        /// 平均值
        /// </summary>
        private string TestAverage(string[] list)
        {
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int usedSheet = 0;
            string average = "";
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                average = Average(startCol, startRow, endCol, endRow);
                int sheetCount = _cell.GetTotalSheets();
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    // A numeric mean is written as a double rounded to two places, e.g. 32.456
                    // becomes 32.46; an empty mean clears the cell instead.
                    if (!string.IsNullOrEmpty(average))
                    {
                        double roundValue = Math.Round(Convert.ToDouble(average), 2);
                        _cell.SetCellDouble(_col, _row, sheet, roundValue);
                    }
                    else
                    {
                        _cell.SetCellString(_col, _row, sheet, "");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 最小值
        /// </summary>
        private string TestMin(string[] list)
        {
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int usedSheet = 0;
            string min = "";
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                min = Min(startCol, startRow, endCol, endRow);
                int sheetCount = _cell.GetTotalSheets();
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    // Same write pattern as TestAverage, using the smallest numeric value found in
                    // the area.
                    if (!string.IsNullOrEmpty(min))
                    {
                        double roundValue = Math.Round(Convert.ToDouble(min), 2);
                        _cell.SetCellDouble(_col, _row, sheet, roundValue);
                    }
                    else
                    {
                        _cell.SetCellString(_col, _row, sheet, "");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 计算标准差
        /// </summary>
        private string TestStdev(string[] list)
        {
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int usedSheet = 0;
            string stdev = "";
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                stdev = Stdev(startCol, startRow, endCol, endRow);
                int sheetCount = _cell.GetTotalSheets();
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    _cell.SetCellString(_col, _row, sheet, "");
                    _cell.SetCellString(_col, _row, sheet, stdev);
                }
            }
            // Unlike TestCount, this returns the written text. An empty deviation lets the loop
            // continue to the next formula, and a non-empty one ends it.
            return stdev;
        }

        /// <summary>
        /// 计算强度系数Skλ1
        /// </summary>
        private string TestLambda1(string[] list)
        {
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int usedSheet = 0;
            string lambda1 = "";
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                // Writes the λ1 coefficient chosen from the group count, or the empty string when
                // fewer than ten cells hold numbers.
                lambda1 = Lambda1(startCol, startRow, endCol, endRow);
                int sheetCount = _cell.GetTotalSheets();
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    _cell.SetCellString(_col, _row, sheet, "");
                    _cell.SetCellString(_col, _row, sheet, lambda1);
                }
            }
            return lambda1;
        }

        /// <summary>
        /// 计算强度系数Skλ2
        /// </summary>
        private string TestLambda2(string[] list)
        {
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int usedSheet = 0;
            string lambda2 = "";
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                lambda2 = Lambda2(startCol, startRow, endCol, endRow);
                int sheetCount = _cell.GetTotalSheets();
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    _cell.SetCellString(_col, _row, sheet, "");
                    _cell.SetCellString(_col, _row, sheet, lambda2);
                }
            }
            return lambda2;
        }

        /// <summary>
        /// 计算强度系数Skλ3
        /// </summary>
        private string TestLambda3(string[] list)
        {
            int colVar = 0;
            int rowVar = 0;
            int sheetVar = 0;
            string standstr = "";
            if (_cell.GetCellVar(@"强度等级[]", ref colVar, ref rowVar, ref sheetVar))
            {
                int sheetCount = _cell.GetTotalSheets();
                // λ3 depends only on the grade cell, not on the area. This cell is written without
                // being cleared first, unlike TestLambda1.
                standstr = Lambda3(colVar, rowVar, sheetVar);
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    _cell.SetCellString(_col, _row, sheet, standstr);
                }
            }
            return standstr;
        }

        /// <summary>
        /// 计算强度系数Skλ4
        /// </summary>
        private string TestLambda4(string[] list)
        {
            int colVar = 0;
            int rowVar = 0;
            int sheetVar = 0;
            string lambda4 = "";
            if (_cell.GetCellVar(@"强度等级[]", ref colVar, ref rowVar, ref sheetVar))
            {
                int sheetCount = _cell.GetTotalSheets();
                // Any integer grade gives 0.95; non-integer grade text gives the empty string.
                lambda4 = Lambda4(colVar, rowVar, sheetVar);
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    _cell.SetCellString(_col, _row, sheet, lambda4);
                }
            }
            return lambda4;
        }
        #endregion

        #region 判定公式

        /// <summary>
        /// 强度等级加系数Sλ1与标准差的乘积
        /// </summary>
        private string TestFcukLambda1Sfcu(string[] list)
        {
            // Each judgment wrapper computes its value with the matching helper further down,
            // writes it at the formula position on every sheet, and returns it. An empty value
            // therefore lets ImmediatelyResult try the next formula.
            string resultX = FcukLambda1Sfcu();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }




        /// <summary>
        /// 强度等级与系数Sλ2的乘积
        /// </summary>
        private string TestFcukLambda2(string[] list)
        {
            string resultX = FcukLambda2();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }

        /// <summary>
        /// 强度等级与系数Sλ3的乘积
        /// </summary>
        private string TestFcukLambda3(string[] list)
        {
            string resultX = FcukLambda3();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }

        /// <summary>
        /// 强度等级与系数Sλ4的乘积
        /// </summary>
        private string TestFcukLambda4(string[] list)
        {
            string resultX = FcukLambda4();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }






        /// <summary>
        /// 不小于10组的划分，mfc与（fcuk+λ1*Sfcu）的关系
        /// </summary>
        private string TestMfcFcukLambda1Sfcu(string[] list)
        {
            // The value written is "≥", "<" or empty; see MfcFcukLambda1Sfcu for how it is
            // decided.
            string resultX = MfcFcukLambda1Sfcu();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }


        /// <summary>
        /// 不小于10组的划分，fcu,min与（λ2*fcuk）的关系
        /// </summary>
        private string TestFcuMinLambda2fcuk(string[] list)
        {
            string resultX = FcuMinLambda2fcuk();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }

        /// <summary>
        /// 小于10组的划分，mfc与（λ3*fcuk）的关系
        /// </summary>
        private string TestMfcFcukLambda3fcuk(string[] list)
        {
            string resultX = MfcFcukLambda3fcuk();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }

        /// <summary>
        /// 小于10组的划分，fcu,min与（λ4*fcuk）的关系
        /// </summary>
        private string TestFcuMinLambda4fcuk(string[] list)
        {
            string resultX = FcuMinLambda4fcuk();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }

        /// <summary>
        /// 不小于10组的判定试块结果
        /// </summary>
        private string TestUnknownConclusion(string[] list)
        {
            // Writes 混凝土强度合格 or 混凝土强度不合格 only when at least ten cells hold numbers. With fewer, it
            // writes and returns the empty string.
            string resultX = UnknownConclusion();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }

        /// <summary>
        /// 小于10组的判定试块结果
        /// </summary>
        private string TestUnCountConclusion(string[] list)
        {
            // Mirror of TestUnknownConclusion for fewer than ten numeric cells.
            string resultX = UnCountConclusion();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }

        /// <summary>
        /// 按组数判定试块结果
        /// </summary>
        private string TestMultipleCountConclusion(string[] list)
        {
            // Chooses between the two rule sets by group count, so a verdict is written whenever
            // the area holds at least one number; an empty comparison counts as not passing.
            string resultX = MultipleCountConclusion();
            int sheetCount = _cell.GetTotalSheets();
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                _cell.SetCellString(_col, _row, sheet, "");
                _cell.SetCellString(_col, _row, sheet, resultX);
            }
            return resultX;
        }
        #endregion

        #region 平均合格率
        /// <summary>
        /// 平均合格率计算  格式avaragehege{c1,r1,c2,r2,s1;c1,r1,c2,r2,s2;c1,r1,c2,r2,s3;...}
        /// </summary>
        private string AverageHeGe(string[] list)
        {
            // Parameters come in groups of five: start column, start row, end column, end row and
            // sheet. Example: "1;2;3;2;0" is one group covering columns 1 to 3 on row 2 of sheet
            // 0.
            double allCellCount = 0;//全部单元格总和
            int count = 0;//有值的单元格数量
            // A parameter count that is not a multiple of five skips all groups, leaves count at
            // zero and gives the empty string.
            if (list.Length % 5 == 0)
            {
                var groupCount = list.Length / 5;//组数
                for (int c1 = 0; c1 < groupCount; c1++)
                {
                    int c1Index = 0;
                    int r1Index = 0;
                    int c2Index = 0;
                    int r2Index = 0;
                    int sheetIndex = 0;
                    // A group with any non-integer field is skipped. The other groups add their
                    // numeric cells to the shared total and count.
                    if (int.TryParse(list[c1 * 5], out c1Index) && int.TryParse(list[c1 * 5 + 1], out r1Index) && int.TryParse(list[c1 * 5 + 2], out c2Index) && int.TryParse(list[c1 * 5 + 3], out r2Index) && int.TryParse(list[c1 * 5 + 4], out sheetIndex))
                        allCellCount += Sum(c1Index, r1Index, c2Index, r2Index, sheetIndex, ref count);
                }
            }
            if (count != 0)
            {
                // The result is the mean over all numeric cells of all groups, not a mean of group
                // means. Example: 90 and 100 in one group and 80 in another give 270/3 = 90, so
                // "90%". The mean is rounded to three places.
                allCellCount = Math.Round(allCellCount / count, 3);
                return allCellCount.ToString() + "%";
            }
            return "";
        }

        /// <summary>
        /// 计算给定区域的和
        /// </summary>
        private double Sum(int startCol, int startRow, int endCol, int endRow, int sheet, ref int count)
        {
            double total = 0;
            for (int row = startRow; row <= endRow; row++)
            {
                for (int col = startCol; col <= endCol; col++)
                {
                    double nResult = 0;
                    // Cell text goes through DeleteTrimEnd first, and only text that then parses
                    // as a double is added and counted.
                    string content = DeleteTrimEnd(_cell.GetCellString(col, row, sheet));
                    if (double.TryParse(content, out nResult))
                    {
                        total += nResult;
                        count++;
                    }
                    // Both loop variables, row as well as col, are set from the position
                    // CellUtils.IsMergeRange returns, and the scan continues from the cell after
                    // it.
                    var position = CellUtils.IsMergeRange(_cell, sheet, col, row);
                    row = position.Row;
                    col = position.Col;
                }
            }
            return total;
        }
        #endregion

        #region 统计
        /// <summary>
        /// 计算给定区域的个数
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        private string Count(int startCol, int startRow, int endCol, int endRow)
        {
            // Scans the same rectangle on every sheet of the workbook, not only the sheet
            // GetAreaVar reported, so counts add up across sheets. Example: 8 numeric cells on
            // each of two sheets give "16".
            int totalPage = _cell.GetTotalSheets();
            int iStatistic = 0;
            for (int currentPage = 0; currentPage < totalPage; currentPage++)
            {
                for (int row = startRow; row <= endRow; row++)
                {
                    for (int col = startCol; col <= endCol; col++)
                    {
                        decimal nResult = 0;
                        if (decimal.TryParse(_cell.GetCellString(col, row, currentPage), out nResult))
                        {
                            iStatistic++;
                        }
                        // Every scan in this class continues from the position
                        // CellUtils.IsMergeRange returns for the current cell, so the merge layout
                        // decides which cells are read.
                        var position = CellUtils.IsMergeRange(_cell, currentPage, col, row);
                        row = position.Row;
                        col = position.Col;
                    }
                }
            }
            // Zero matches give the empty string rather than "0"; Lambda1 and Lambda2 map that
            // back to 0.
            if (iStatistic == 0) return "";
            else
                return iStatistic.ToString();
        }

        /// <summary>
        /// 计算给定区域的标准差 小于2.5时取2.5
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        private string Stdev(int startCol, int startRow, int endCol, int endRow)
        {
            // Collects numeric cells from all sheets, then returns the sample standard deviation
            // (divisor n−1), with a floor of 2.5.
            int totalPage = _cell.GetTotalSheets();
            List<double> liIntergerList = new List<double>();
            double fc = 0;
            for (int currentPage = 0; currentPage < totalPage; currentPage++)
            {
                for (int row = startRow; row <= endRow; row++)
                {
                    for (int col = startCol; col <= endCol; col++)
                    {
                        double iStatistic;
                        if (double.TryParse(_cell.GetCellString(col, row, currentPage), out iStatistic))
                        {
                            liIntergerList.Add(iStatistic);
                        }
                        var position = CellUtils.IsMergeRange(_cell, currentPage, col, row);
                        row = position.Row;
                        col = position.Col;
                    }
                }
            }

            if (liIntergerList.Count == 0)
            {
                return "";
            }
            else
            {
                fc = stdev(liIntergerList);
                // Example: values 30, 32 and 34 have mean 32 and squared deviations 4 + 0 + 4 = 8.
                // 8/2 = 4, whose root is 2; that is below 2.5, so "2.5" is returned. A single
                // value gives 0 and therefore also 2.5.
                if (fc < 2.5) fc = 2.5;
                return fc.ToString();
            }
        }

        /// <summary>
        /// Mean rounded to three places. An empty list would give NaN; Stdev returns early and
        /// never passes one.
        /// </summary>
        private double average(List<double> Valist)
        {
            double i = 0;
            foreach (double num in Valist)
            {
                i += num;
            }
            var result = Math.Round(i / Valist.Count, 3);
            return result;
        }

        /// <summary>
        /// Deviations are taken from the already rounded mean, and the result is rounded to three
        /// places. With one value or none it returns 0.
        /// </summary>
        private double stdev(List<double> ValList)
        {
            double avg = average(ValList);
            double des = 0;
            foreach (double num in ValList)
            {
                des += (num - avg) * (num - avg);
            }
            if (ValList.Count > 1)
            {
                des /= (ValList.Count - 1);
                double stdev = Math.Sqrt(des);
                return Math.Round(stdev, 3);

            }
            else
                return 0;
        }

        /// <summary>
        /// 最小值
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        private string Min(int startCol, int startRow, int endCol, int endRow)
        {
            int totalPage = _cell.GetTotalSheets();
            // -99999 marks that no value has been seen. The first numeric cell replaces it, and so
            // does each smaller one after that. If it is still -99999 after all sheets, the result
            // is empty.
            double iStatistic = -99999;
            for (int currentPage = 0; currentPage < totalPage; currentPage++) //计算所有页
            {
                for (int row = startRow; row <= endRow; row++)
                {
                    for (int col = startCol; col <= endCol; col++)
                    {
                        double num;
                        if (double.TryParse(_cell.GetCellString(col, row, currentPage), out num))
                        {
                            if (iStatistic == -99999 || num < iStatistic) iStatistic = num;
                        }
                        var position = CellUtils.IsMergeRange(_cell, currentPage, col, row);
                        row = position.Row;
                        col = position.Col;
                    }
                }
            }
            if (iStatistic == -99999)
                return "";
            else
                return iStatistic.ToString();
        }

        /// <summary>
        /// 计算给定区域的平均数
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        private string Average(int startCol, int startRow, int endCol, int endRow)
        {
            int totalPage = _cell.GetTotalSheets();
            double average = 0;
            int iStatistic = 0;
            for (int currentPage = 0; currentPage < totalPage; currentPage++)
            {
                for (int row = startRow; row <= endRow; row++)
                {
                    for (int col = startCol; col <= endCol; col++)
                    {
                        double nResult;
                        if (double.TryParse(_cell.GetCellString(col, row, currentPage), out nResult))
                        {
                            average += nResult;
                            iStatistic++;
                        }
                        var position = CellUtils.IsMergeRange(_cell, currentPage, col, row);
                        row = position.Row;
                        col = position.Col;
                    }
                }
            }
            // Sums numeric cells across all sheets and divides once. Example: 30, 32 and 35 give
            // 97/3, rounded to 32.333.
            if (iStatistic != 0) average = Math.Round(average / iStatistic, 3);
            // A mean of exactly zero is reported as empty, the same as no data, so an area whose
            // numbers sum to zero shows nothing.
            if (average == 0)
                return "";
            else
                return average.ToString();
        }

        #region test page增加了小计公式应用

        /// <summary>
        /// 计算强度系数Skλ1
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        private string Lambda1(int startCol, int startRow, int endCol, int endRow)
        {
            // The empty count is mapped to "0" so that Convert.ToInt16 can parse it.
            string count = Count(startCol, startRow, endCol, endRow);
            if (count == "") count = "0";
            int countnum = Convert.ToInt16(count);
            // Group count to λ1: 20 or more gives 0.95, 15–19 gives 1.05, 10–14 gives 1.15, and
            // fewer than 10 gives empty. Example: 16 groups give "1.05".
            if (countnum > 19)
                count = "0.95";
            else if (countnum > 14)
                count = "1.05";
            else if (countnum > 9)
                count = "1.15";
            else
                count = "";
            return count;
        }

        /// <summary>
        /// 计算强度系数Skλ2
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        private string Lambda2(int startCol, int startRow, int endCol, int endRow)
        {
            string count = Count(startCol, startRow, endCol, endRow);
            if (count == "") count = "0";
            int countnum = Convert.ToInt16(count);

            // Group count to λ2: 15 or more gives 0.85, 10–14 gives 0.9, and fewer than 10 gives
            // empty.
            if (countnum > 14)
                count = "0.85";
            else if (countnum > 9)
                count = "0.9";
            else
                count = "";
            return count;
        }
        /// <summary>
        /// 计算强度系数Skλ3
        /// </summary>
        /// <param name="Col"></param>
        /// <param name="Row"></param>
        /// <param name="Sheet"></param>
        /// <returns></returns>
        private string Lambda3(int Col, int Row, int Sheet)
        {
            int totalPage = _cell.GetTotalSheets();
            string standstr = _cell.GetCellString(Col, Row, Sheet);
            int standint;
            // The grade cell must hold a plain integer; text with a letter prefix fails TryParse
            // and yields empty.
            if (int.TryParse(standstr, out standint))
            {
                // Grades below 60 use 1.15, and 60 or above use 1.1; e.g. "30" gives "1.15".
                if (standint < 60) standstr = "1.15"; else standstr = "1.1";
            }
            else
                standstr = "";
            return standstr;
        }
        /// <summary>
        /// 计算强度系数Skλ4
        /// </summary>
        /// <param name="Col"></param>
        /// <param name="Row"></param>
        /// <param name="Sheet"></param>
        /// <returns></returns>
        private string Lambda4(int Col, int Row, int Sheet)
        {
            int totalPage = _cell.GetTotalSheets();
            string standstr = _cell.GetCellString(Col, Row, Sheet);
            int standint;
            // Any integer grade yields "0.95"; the grade's size does not matter.
            if (int.TryParse(standstr, out standint))
            {
                standstr = "0.95";
            }
            else
                standstr = "";
            return standstr;
        }
        #endregion
        #endregion

        #region 判定公式
        /// <summary>
        /// 判定公式：设计强度(强度等级)+系数Skλ1*标准差
        /// </summary>
        /// <returns></returns>
        private string FcukLambda1Sfcu()
        {
            int colVar = 0;
            int rowVar = 0;
            int sheetVar = 0;
            string resultX = "";
            // Reads the grade from 强度等级[] and the area from 每组强度值[]. A missing cell variable or
            // area leaves the result empty.
            if (_cell.GetCellVar(@"强度等级[]", ref colVar, ref rowVar, ref sheetVar))
            {
                int sheetCount = _cell.GetTotalSheets();
                string standstr = _cell.GetCellString(colVar, rowVar, sheetVar);
                int startCol = 0; int startRow = 0;
                int endCol = 0; int endRow = 0;
                int usedSheet = 0;
                _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
                if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
                {
                    string CountVar = Lambda1(startCol, startRow, endCol, endRow);
                    string StdevVar = Stdev(startCol, startRow, endCol, endRow);
                    double valicon, valistdev, valicount;
                    // All three values must parse. With fewer than ten groups λ1 is empty, so the
                    // result is the empty string.
                    if (double.TryParse(standstr, out valicon) && double.TryParse(StdevVar, out valistdev) && double.TryParse(CountVar, out valicount))
                    {
                        // Example: grade 30, deviation 3.2 and λ1 1.15 give 30 + 3.68 = 33.68
                        // after rounding to two places.
                        resultX = Math.Round(valicon + valistdev * valicount, 2).ToString();//强度等级加标准差与系数的乘积
                    }
                }
            }
            return resultX;
        }

        /// <summary>
        /// 判定公式：设计强度(强度等级)*系数Skλ2
        /// </summary>
        /// <returns></returns>
        private string FcukLambda2()
        {
            int colVar = 0;
            int rowVar = 0;
            int sheetVar = 0;
            string resultX = "";
            if (_cell.GetCellVar(@"强度等级[]", ref colVar, ref rowVar, ref sheetVar))
            {
                int sheetCount = _cell.GetTotalSheets();
                string standstr = _cell.GetCellString(colVar, rowVar, sheetVar);
                int startCol = 0; int startRow = 0;
                int endCol = 0; int endRow = 0;
                int usedSheet = 0;
                _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
                if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
                {
                    string Lambda2val = Lambda2(startCol, startRow, endCol, endRow);
                    double valicon, valilam2;
                    if (double.TryParse(standstr, out valicon) && double.TryParse(Lambda2val, out valilam2))
                    {
                        // Example: grade 30 and λ2 0.9 give "27". With fewer than ten groups λ2 is
                        // empty, and so is the result.
                        resultX = Math.Round(valicon * valilam2, 2).ToString();//强度等级与系数的乘积
                    }
                }
            }
            return resultX;
        }

        /// <summary>
        /// 判定公式：设计强度(强度等级)*系数Skλ3
        /// </summary>
        /// <returns></returns>
        private string FcukLambda3()
        {
            int colVar = 0;
            int rowVar = 0;
            int sheetVar = 0;
            string resultX = "";
            if (_cell.GetCellVar(@"强度等级[]", ref colVar, ref rowVar, ref sheetVar))
            {
                int sheetCount = _cell.GetTotalSheets();
                string standstr = _cell.GetCellString(colVar, rowVar, sheetVar);
                // λ3 comes from the grade itself, so no area is needed: grade 30 gives 30 × 1.15 =
                // 34.5.
                string Skλ3 = Lambda3(colVar, rowVar, sheetVar);
                double standstrd, lam3;
                if (double.TryParse(standstr, out standstrd) && double.TryParse(Skλ3, out lam3))
                {
                    resultX = Math.Round(standstrd * lam3, 2).ToString();
                }
            }
            return resultX;
        }

        /// <summary>
        /// 判定公式：设计强度(强度等级)*系数Skλ4
        /// </summary>
        /// <returns></returns>
        private string FcukLambda4()
        {
            int colVar = 0;
            int rowVar = 0;
            int sheetVar = 0;
            string resultX = "";
            if (_cell.GetCellVar(@"强度等级[]", ref colVar, ref rowVar, ref sheetVar))
            {
                int sheetCount = _cell.GetTotalSheets();
                string standstr = _cell.GetCellString(colVar, rowVar, sheetVar);
                // Example: grade 30 gives 30 × 0.95 = 28.5.
                string Skλ4 = Lambda4(colVar, rowVar, sheetVar);
                double standstrd, lam4;
                if (double.TryParse(standstr, out standstrd) && double.TryParse(Skλ4, out lam4))
                {
                    resultX = Math.Round(standstrd * lam4, 2).ToString();
                }
            }
            return resultX;
        }


        /// <summary>
        /// 不小于10组的划分，mfc与（fcuk+λ1*Sfcu）的关系
        /// </summary>
        /// <returns></returns>
        private string MfcFcukLambda1Sfcu()
        {
            string resultX = "";
            int startCol = 0; int startRow = 0;
            int endCol = 0; int endRow = 0;
            int usedSheet = 0;
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                // Compares the area mean with grade + λ1 × deviation. Example: mean 35 against
                // 33.68 gives "≥". If either side is empty, the result is empty.
                string mfcnum = Average(startCol, startRow, endCol, endRow);
                string xx = FcukLambda1Sfcu();
                double mfcnumd = 0; double xxd = 0;
                if (double.TryParse(mfcnum, out mfcnumd) && double.TryParse(xx, out xxd))
                {
                    // Equality counts as meeting the bound.
                    if (mfcnumd >= xxd) resultX = "≥"; else resultX = "<";
                }
            }
            return resultX;
        }


        /// <summary>
        /// 不小于10组的划分，fcu,min与（λ2*fcuk）的关系
        /// </summary>
        /// <returns></returns>
        private string FcuMinLambda2fcuk()
        {
            string resultX = "";
            int startCol = 0; int startRow = 0;
            int endCol = 0; int endRow = 0;
            int usedSheet = 0;
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                // Compares the smallest value with grade × λ2; e.g. minimum 28 against 27 gives
                // "≥".
                string fcumin = Min(startCol, startRow, endCol, endRow);
                string xx = FcukLambda2();
                double fcumind = 0; double xxd = 0;
                if (double.TryParse(fcumin, out fcumind) && double.TryParse(xx, out xxd))
                {
                    if (fcumind >= xxd) resultX = "≥"; else resultX = "<";
                }
            }
            return resultX;
        }

        /// <summary>
        /// 小于10组的划分，mfc与（λ3*fcuk）的关系
        /// </summary>
        /// <returns></returns>
        private string MfcFcukLambda3fcuk()
        {
            string resultX = "";
            int startCol = 0; int startRow = 0;
            int endCol = 0; int endRow = 0;
            int usedSheet = 0;
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                // Compares the mean with grade × λ3; e.g. mean 33 against 34.5 gives "<".
                string mfcnum = Average(startCol, startRow, endCol, endRow);
                string xx = FcukLambda3();
                double mfcnumd = 0; double xxd = 0;
                if (double.TryParse(mfcnum, out mfcnumd) && double.TryParse(xx, out xxd))
                {
                    if (mfcnumd >= xxd) resultX = "≥"; else resultX = "<";
                }
            }
            return resultX;
        }

        /// <summary>
        /// 小于10组的划分，fcu,min与（λ4*fcuk）的关系
        /// </summary>
        /// <returns></returns>
        private string FcuMinLambda4fcuk()
        {
            string resultX = "";
            int startCol = 0; int startRow = 0;
            int endCol = 0; int endRow = 0;
            int usedSheet = 0;
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                // Compares the smallest value with grade × λ4; e.g. minimum 29 against 28.5 gives
                // "≥".
                string minnum = Min(startCol, startRow, endCol, endRow);
                string xx = FcukLambda4();
                double minnumd = 0; double xxd = 0;
                if (double.TryParse(minnum, out minnumd) && double.TryParse(xx, out xxd))
                {
                    if (minnumd >= xxd) resultX = "≥"; else resultX = "<";
                }
            }
            return resultX;
        }

        /// <summary>
        /// 不小于10组的判定试块结果
        /// </summary>
        /// <returns></returns>
        private string UnknownConclusion()
        {
            string resultX = "";
            int startCol = 0; int startRow = 0;
            int endCol = 0; int endRow = 0;
            int usedSheet = 0;
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                string countnum = Count(startCol, startRow, endCol, endRow);
                double countd = 0;
                if (double.TryParse(countnum, out countd))
                {
                    // Only counts of ten or more reach a verdict here. Both comparisons must be
                    // "≥", and an empty comparison counts as failing.
                    if (countd >= 10)
                    {
                        // Each comparison rescans the area and recomputes its own bound, so the
                        // workbook is read several times for each verdict.
                        if (MfcFcukLambda1Sfcu() == "≥" && FcuMinLambda2fcuk() == "≥") resultX = "混凝土强度合格";
                        else resultX = "混凝土强度不合格";
                    }
                }
            }
            return resultX;
        }

        /// <summary>
        /// 小于10组的判定试块结果
        /// </summary>
        /// <returns></returns>
        private string UnCountConclusion()
        {
            string resultX = "";
            int startCol = 0; int startRow = 0;
            int endCol = 0; int endRow = 0;
            int usedSheet = 0;
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                string countnum = Count(startCol, startRow, endCol, endRow);
                double countd = 0;
                if (double.TryParse(countnum, out countd))
                {
                    // Fewer than ten groups use the λ3 mean rule and the λ4 minimum rule.
                    if (countd < 10)
                    {
                        if (MfcFcukLambda3fcuk() == "≥" && FcuMinLambda4fcuk() == "≥") resultX = "混凝土强度合格";
                        else resultX = "混凝土强度不合格";
                    }
                }
            }
            return resultX;
        }

        /// <summary>
        /// 按组数判定试块结果
        /// </summary>
        /// <returns></returns>
        private string MultipleCountConclusion()
        {
            string resultX = "";
            int startCol = 0; int startRow = 0;
            int endCol = 0; int endRow = 0;
            int usedSheet = 0;
            _cell.GetAreaVar(@"每组强度值[]", ref startCol, ref startRow, ref endCol, ref endRow, ref usedSheet);
            if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
            {
                string countnum = Count(startCol, startRow, endCol, endRow);
                double countd = 0;
                if (double.TryParse(countnum, out countd))
                {
                    // Example: 8 groups use the λ3/λ4 rules, and 12 groups use the λ1/λ2 rules.
                    if (countd < 10)
                    {
                        if (MfcFcukLambda3fcuk() == "≥" && FcuMinLambda4fcuk() == "≥") resultX = "混凝土强度合格";
                        else resultX = "混凝土强度不合格";
                    }
                    else if (countd >= 10)
                    {
                        if (MfcFcukLambda1Sfcu() == "≥" && FcuMinLambda2fcuk() == "≥") resultX = "混凝土强度合格";
                        else resultX = "混凝土强度不合格";
                    }
                }
            }
            return resultX;
        }
        #endregion

        /// <summary>
        /// Excel里面将A的表示形式替换成第几列的形式
        /// </summary>
        /// <param name="columnNum"></param>
        /// <returns></returns>
        private string getColumnName(int columnNum)
        {
            // Column numbers above 256 are clamped to 256.
            if (columnNum > 256) columnNum = 256;
            int splitData = columnNum / 27;
            int remainData = columnNum - splitData * 26;
            string resultData = "";
            // Letters come from adding 64 to a character code, so 1 gives "A", 26 gives "Z" and 27
            // gives "AA".
            if (splitData > 0) resultData = ((char)(splitData + 64)).ToString();
            if (remainData > 0) resultData += ((char)(remainData + 64)).ToString();
            return resultData;
        }

        /// <summary>
        /// 根据平均值、标准方差、下公差、上公差、测量范围（单元格）
        /// 随机值的大小根据公差、方差生成随机值
        /// </summary>
        private string SinglePingDing(string[] list)
        {
            try
            {
                // Does nothing unless this is a manual refresh. All of its work is writing cells,
                // and it returns the empty string so that Result goes on to the next formula.
                if (_manualRefresh)
                {
                    // Parameter layout: 0–3 are the rectangle and 4 is the sheet. 5 and 6 are the
                    // lower and upper limits, and 8 is the factor for the red-text bounds. 9 and
                    // 10 are "True" flags that pin the outer lower and upper bounds to the limits.
                    // Any other parameter count does nothing.
                    if (list.Length == 11) //0-4是范围的列、行及表页 5-6是两个限值 7-10为其他参数
                    {
                        decimal pj = 0, bz = 0, bzl = 0, gsL = 0;
                        int PJ = 0, BZ = 0;
                        string strPJ = list[5], strBZ = list[6], strGSL = list[7], strGSR = list[8];
                        string isGSLT = list[9];
                        string condition = list[10];

                        int num = 0, hege = 0;
                        int TempCol1, TempRow1, TempCol2, TempRow2, TempJiDuShu;
                        // A rectangle or sheet that does not parse as integers leaves the sheet
                        // untouched.
                        if (int.TryParse(list[0], out TempCol1) && int.TryParse(list[1], out TempRow1) && int.TryParse(list[2], out TempCol2) && int.TryParse(list[3], out TempRow2) && int.TryParse(list[4], out TempJiDuShu))
                        {
                            for (int i = TempRow1; i <= TempRow2; i++)
                            {
                                for (int j = TempCol1; j <= TempCol2; j++)
                                {
                                    // num is the number of cells that will receive a value. It is
                                    // counted with the same merge skipping as the fill loop below,
                                    // so each counted cell takes one list entry.
                                    num++;
                                    var pos = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                                    j = pos.Col;
                                }
                            }

                            // The two limits, the pass rate and the factor must all parse, or
                            // nothing is filled.
                            if (decimal.TryParse(strPJ, out pj) && decimal.TryParse(strBZ, out bz) && decimal.TryParse(_randomPassRate.ToString(), out bzl) && decimal.TryParse(strGSR, out gsL))
                            {
                                int baoliuzhengshumax = 0;
                                //保留的小数位数为两个限值中的最大小数位数
                                if (pj.ToString().IndexOf('.') > -1)
                                {
                                    baoliuzhengshumax = pj.ToString().Split('.')[1].Length;
                                }
                                if (bz.ToString().IndexOf('.') > -1)
                                {
                                    baoliuzhengshumax = bz.ToString().Split('.')[1].Length > baoliuzhengshumax ? bz.ToString().Split('.')[1].Length : baoliuzhengshumax;
                                }
                                // The limits are scaled to integers by the larger decimal count of
                                // the two. Example: 1.5 and 2.25 use two places and become 150 and
                                // 225, while -3 and 5 stay -3 and 5.
                                PJ = (int)(pj * (decimal)Math.Pow(10, baoliuzhengshumax));
                                BZ = (int)(bz * (decimal)Math.Pow(10, baoliuzhengshumax));
                                int GSL, GSR;
                                // The outer upper bound GSL equals the upper limit when the flag
                                // is "True". Otherwise it widens by half: ×1.5 for a non-negative
                                // limit, ×0.5 for a negative one, with the cast truncating toward
                                // zero. Example: BZ 5 gives 7.
                                if (condition == "True")
                                {
                                    GSL = BZ;
                                }
                                else
                                {
                                    if (BZ >= 0) GSL = (int)(BZ * (decimal)1.5);
                                    else GSL = (int)(BZ * (decimal)0.5);
                                }
                                // The outer lower bound GSR mirrors this: it is PJ when the flag
                                // is "True", and otherwise ×0.5 for a non-negative limit and ×1.5
                                // for a negative one. Example: PJ -3 gives -4.
                                if (isGSLT == "True")
                                {
                                    GSR = PJ;
                                }
                                else
                                {
                                    if (PJ >= 0) GSR = (int)(PJ * (decimal)0.5);
                                    else GSR = (int)(PJ * (decimal)1.5);

                                }
                                // With both flags "True" there is no room outside the limits, so
                                // every point passes. Otherwise the pass count is drawn from
                                // ceiling(num × rate) to num; e.g. 10 points at 0.8 give 8 to 10.
                                if (condition == "True" && isGSLT == "True")
                                {
                                    hege = num;
                                }
                                else
                                    hege = _random.Next((int)Math.Ceiling(num * bzl), num + 1);
                                // The list holds exactly num entries: hege of them inside the
                                // limits, and the rest between a limit and its outer bound,
                                // already divided back to real values.
                                List<string> sj = GetRandomList(PJ, BZ, GSR, GSL, num, hege, baoliuzhengshumax);//传递实际的值

                                int countx = 0;
                                // The filling mode can cancel the fill. SelectedCells needs the
                                // whole rectangle inside the current selection. HasValueCells
                                // needs every visited cell to hold non-blank text already. Any
                                // other mode fills without a check.
                                switch (_fillingType)
                                {

                                    case RandomFillingRangeType.SelectedCells:
                                        int selectcol = 0;
                                        int selectrow = 0;
                                        int selectendcol = 0;
                                        int selectendrow = 0;
                                        _cell.GetSelectRange(ref selectcol, ref selectrow, ref selectendcol, ref selectendrow);
                                        if (!(TempRow1 >= selectrow && TempRow2 <= selectendrow && TempCol1 >= selectcol && TempCol2 <= selectendcol))
                                        {
                                            return "";
                                        }
                                        break;
                                    case RandomFillingRangeType.HasValueCells:
                                        for (int i = TempRow1; i <= TempRow2; i++)
                                        {
                                            for (int j = TempCol1; j <= TempCol2; j++)
                                            {
                                                if (_cell.GetCellString(j, i, TempJiDuShu).Trim() == "")
                                                {
                                                    return "";
                                                }
                                                var pos = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                                                j = pos.Col;
                                            }
                                        }
                                        break;

                                }
                                for (int i = TempRow1; i <= TempRow2; i++)
                                {
                                    for (int j = TempCol1; j <= TempCol2; j++)
                                    {
                                        // Entries that do not parse, such as blank placeholders
                                        // from GetRandomList, still use up their slot and leave
                                        // the cell unchanged.
                                        if (!decimal.TryParse(sj[countx], out pj))
                                        {
                                            countx++;
                                            continue;
                                        }
                                        // The value is rescaled so it can be compared with the
                                        // integer limits PJ and BZ.
                                        pj = pj * (decimal)Math.Pow(10, baoliuzhengshumax);
                                        _cell.SetCellDouble(j, i, TempJiDuShu, Convert.ToDouble(sj[countx]));
                                        countx++;
                                        decimal xx = (decimal)(PJ) * gsL;
                                        decimal xxx = (decimal)(BZ) * gsL;

                                        _cell.SetCellFontAutoZoom(j, i, TempJiDuShu, 2);
                                        // Out-of-limit values get image 0, and in-limit values get
                                        // image -1 with black text. An out-of-limit value turns
                                        // red when it also lies beyond the limits times the
                                        // factor. Example: BZ 5 and factor 1.2 put that bound at
                                        // 6, so 6 stays black and 7 turns red.
                                        if (pj > BZ || pj < PJ)
                                        {
                                            _cell.SetCellImage(j, i, TempJiDuShu, 0, 2, 2, 2);
                                            if (pj > xxx || pj < xx) _cell.SetCellTextColor(j, i, TempJiDuShu, _cell.FindColorIndex(CellUtils.GetRGBFromColor(Color.Red), 1));
                                            else _cell.SetCellTextColor(j, i, TempJiDuShu, _cell.FindColorIndex(CellUtils.GetRGBFromColor(Color.Black), 1));
                                        }
                                        else
                                        {
                                            _cell.SetCellImage(j, i, TempJiDuShu, -1, 2, 2, 2);
                                            _cell.SetCellTextColor(j, i, TempJiDuShu, _cell.FindColorIndex(CellUtils.GetRGBFromColor(Color.Black), 1));
                                        }

                                        var col12 = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                                        j = col12.Col;

                                    }
                                }

                                //合格率  范围（TempCol1,TempRow1,TempCol2,TempRow2,TempJiDuShu）

                                int col1 = 0, row1 = 0, sheet1 = 0;
                                // Summary cells are found by cell-variable names built from the
                                // sheet and the rectangle; e.g. sheet 0 and rectangle 2,3,6,3 give
                                // "0&合格率[2,3,6,3]". Each name that exists receives the pass rate,
                                // the pass count or the point count.
                                bool zzz = _cell.GetCellVar(TempJiDuShu + @"&合格率[" + TempCol1 + "," + TempRow1 + "," + TempCol2 + "," + TempRow2 + "]", ref col1, ref row1, ref sheet1);
                                // The rate uses a whole-number percent format: 7 of 9 gives
                                // 0.777…, shown as "78%".
                                if (zzz) _cell.SetCellString(col1, row1, sheet1, string.Format(@"{0:0%}", 1.0 * hege / num));

                                zzz = _cell.GetCellVar(TempJiDuShu + @"&合格率数量[" + TempCol1 + "," + TempRow1 + "," + TempCol2 + "," + TempRow2 + "]", ref col1, ref row1, ref sheet1);
                                if (zzz) _cell.SetCellString(col1, row1, sheet1, string.Format(@"{0}", hege));

                                zzz = _cell.GetCellVar(TempJiDuShu + @"&应测点数[" + TempCol1 + "," + TempRow1 + "," + TempCol2 + "," + TempRow2 + "]", ref col1, ref row1, ref sheet1);
                                if (zzz) _cell.SetCellString(col1, row1, sheet1, string.Format(@"{0}", num));
                            }
                        }

                    }
                }

                return "";

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 多选择 通过0和1去判断填充平定值的公式
        /// </summary>
        private string MultiplePingDing(string[] list)
        {
            // Requires the same eleven parameters and passes them to SinglePingDing, but only for
            // the column of the ticked choice box.
            if (list.Length == 11)
            {
                //在表页中找到选中的选择框所在的列
                int TempJiDuShu;
                int col = -1;
                if (int.TryParse(list[4], out TempJiDuShu))
                {
                    int colTemp = _cell.GetCols(TempJiDuShu);
                    int rowTemp = _cell.GetRows(TempJiDuShu);
                    // Scans the sheet given by list[4] row by row, left to right, and stops at the
                    // first cell whose type is CellType.Judge and whose value is 1.
                    for (int i = 0; i < rowTemp; i++)
                    {
                        bool isFind = false;
                        for (int j = 0; j < colTemp; j++)
                        {
                            int a = _cell.GetCellType(j, i, TempJiDuShu);
                            double b = _cell.GetCellDouble(j, i, TempJiDuShu);
                            if (a == (int)CellType.Judge && b == 1)
                            {
                                col = j;
                                isFind = true;
                                break;
                            }
                            var position = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                            j = position.Col;
                        }
                        if (isFind)
                        {
                            break;
                        }
                    }
                    // Fills only when that column equals this formula's column. Among formulas
                    // that share a sheet, only the one in the ticked column writes values; with no
                    // box ticked, nothing happens.
                    if (col != -1 && col == _col)
                    {
                        SinglePingDing(list);
                    }
                }
            }

            return "";
        }
        /// <summary>
        /// 按合格点数生成随机值列表
        /// </summary>
        private List<string> GetRandomList(int Rmin, int Rmax, int RminLimit, int RmaxLimit, int allCount, int hegeCount, int JD)
        {
            _random = RandomUtils.CreateRandom();
            List<string> list = new List<string>();

            // A hegeCount of -1 yields allCount single-space entries, which the fill loops skip
            // because they do not parse as decimals.
            if (hegeCount == -1)
            {
                for (int i = 0; i < allCount; i++)
                {
                    list.Add(" ");
                }
                return list;
            }
            //随机范围的下界和上界 随着合格点和不合格点的生成逐步收缩
            int fuardtop = 1;
            // fuardtop and fuard bound the draw range [fuardtop, fuard), whose size always equals
            // the number of positions still to fill. A draw up to hegeCount means a passing value
            // and raises fuardtop; a draw above it means a failing value and lowers fuard. This
            // leaves exactly hegeCount passing values, in random order.
            int fuard = allCount + 1;
            for (int i = 0; i < allCount; i++)
            {
                // Example: allCount 3 and hegeCount 2. The first draw is from 1..3; a 3 gives a
                // failing value and shrinks the range to 1..2, so both remaining draws pass.
                int Rma = _random.Next(fuardtop, fuard);
                if (Rma <= hegeCount)
                {
                    int mab = 0; int mbb = 0;

                    Boolean xiaoshucuttail = true;
                    //这里要判断是否带小数点
                    if (Rmax != 0 && ((double)Rmax) / Math.Pow(10, JD) <= 2 && ((double)Rmax) / Math.Pow(10, JD) >= -2)
                    {
                        // Passing values fall between Rmin and Rmax inclusive. When Rmax is
                        // non-zero and its real value lies within -2..2, extra decimal places come
                        // from _pdDecimalLength; otherwise they come from _randomDecimalDigits. In
                        // both cases only places beyond JD are added.
                        int jd1 = JD;
                        if (_pdDecimalLength > jd1) jd1 = _pdDecimalLength - jd1;
                        else jd1 = 0;
                        mab = Convert.ToInt32(Rmin * Math.Pow(10, jd1));
                        // The +1 makes Rmax reachable, since Random.Next excludes its upper bound.
                        // Example: Rmin -1, Rmax 2, JD 0 and _pdDecimalLength 2 give Next(-100,
                        // 201) divided by 100, so values from -1 to 2 in steps of 0.01.
                        mbb = Convert.ToInt32(Rmax * Math.Pow(10, jd1) + 1);
                        jd1 = jd1 + JD;
                        list.Add(((double)_random.Next(mab, mbb) / Math.Pow(10, jd1)).ToString());
                    }
                    else
                    {
                        int jd1 = JD;
                        if (_randomDecimalDigits > jd1) jd1 = _randomDecimalDigits - jd1;
                        else jd1 = 0;
                        // Example for this branch: Rmin -3, Rmax 5, JD 0 and _randomDecimalDigits
                        // 0 give Next(-3, 6), so whole numbers from -3 to 5.
                        mab = Convert.ToInt32(Rmin * Math.Pow(10, jd1));
                        mbb = Convert.ToInt32(Rmax * Math.Pow(10, jd1) + 1);
                        jd1 = jd1 + JD;
                        list.Add(((double)_random.Next(mab, mbb) / Math.Pow(10, jd1)).ToString());
                    }
                    fuardtop++;
                }
                else
                {
                    //不合格点 在上方超差或下方超差中随机取值
                    if (((_random.Next(0, 2) == 0 || Rmin == 0) && Rmax != 0 && RmaxLimit > Rmax) || RminLimit == Rmin)//上方有余量时随机取上方超差值
                    {
                        // A failing value goes above Rmax on a coin flip, or when Rmin is 0,
                        // provided Rmax is non-zero and RmaxLimit leaves room above it. It always
                        // goes above when RminLimit equals Rmin, because then there is no room
                        // below.
                        int mab = 0; int mbb = 0;
                        if (Rmax != 0 && ((double)Rmax) / Math.Pow(10, JD) >= -2 && ((double)Rmax) / Math.Pow(10, JD) <= 2)
                        {
                            int jd1 = JD;
                            if (_pdDecimalLength > jd1) jd1 = _pdDecimalLength - jd1;
                            else jd1 = 0;
                            // Upper failures run from one step above Rmax to RmaxLimit inclusive;
                            // e.g. Rmax 5 and RmaxLimit 7 give 6 or 7.
                            mab = Convert.ToInt32(Rmax * Math.Pow(10, jd1) + 1);
                            mbb = Convert.ToInt32(RmaxLimit * Math.Pow(10, jd1) + 1);
                            jd1 = jd1 + JD;
                            list.Add(((double)_random.Next(mab, mbb) / Math.Pow(10, jd1)).ToString());
                        }
                        else
                        {
                            int jd1 = JD;
                            if (_randomDecimalDigits > jd1) jd1 = _randomDecimalDigits - jd1;
                            else jd1 = 0;
                            mab = Convert.ToInt32(Rmax * Math.Pow(10, jd1) + 1);
                            mbb = Convert.ToInt32(RmaxLimit * Math.Pow(10, jd1) + 1);
                            jd1 = jd1 + JD;
                            list.Add(((double)_random.Next(mab, mbb) / Math.Pow(10, jd1)).ToString());
                        }
                    }
                    else
                    {
                        int mab = 0; int mbb = 0;
                        if (Rmax != 0 && ((double)Rmax) / Math.Pow(10, JD) >= -2 && ((double)Rmax) / Math.Pow(10, JD) <= 2)
                        {
                            int jd1 = JD;
                            if (_pdDecimalLength > jd1) jd1 = _pdDecimalLength - jd1;
                            else jd1 = 0;
                            // Lower failures run from RminLimit up to one step below Rmin, because
                            // Rmin is the excluded upper bound of the draw; e.g. RminLimit -4 and
                            // Rmin -3 give only -4.
                            mab = Convert.ToInt32(RminLimit * Math.Pow(10, jd1));
                            mbb = Convert.ToInt32(Rmin * Math.Pow(10, jd1));
                            jd1 = jd1 + JD;
                            list.Add(((double)_random.Next(mab, mbb) / Math.Pow(10, jd1)).ToString());
                        }
                        else
                        {
                            int jd1 = JD;
                            if (_randomDecimalDigits > jd1) jd1 = _randomDecimalDigits - jd1;
                            else jd1 = 0;
                            mab = Convert.ToInt32(RminLimit * Math.Pow(10, jd1));
                            mbb = Convert.ToInt32(Rmin * Math.Pow(10, jd1));
                            jd1 = jd1 + JD;
                            list.Add(((double)_random.Next(mab, mbb) / Math.Pow(10, jd1)).ToString());
                        }
                    }
                    fuard--;
                }
            }
            return list;
        }

        /// <summary>
        /// 根据平均值、标准方差、下公差、上公差、测量范围（单元格）
        /// 随机值的大小根据公差、方差生成随机值
        /// </summary>
        private string NewSinglePingDing(string[] list)
        {
            try
            {
                // Same flow as SinglePingDing, with three differences. The point count can come
                // from the batch-size cell. The HasValueCells check is inverted. Cells beyond the
                // generated list are cleared.
                if (_manualRefresh)
                {
                    if (list.Length == 11) //0-4是范围的列、行及表页 5-6是两个限值 7-10为其他参数
                    {
                        decimal pj = 0, bz = 0, bzl = 0, gsL = 0;
                        int PJ = 0, BZ = 0;
                        // Here list[7] is the factor for the red-text bounds. list[8] pins the
                        // outer lower bound and list[9] the outer upper bound when "True".
                        // list[10] may start with a multiplier before '<'.
                        string strPJ = list[5], strBZ = list[6], strGSL = list[7], strGSR = list[8];
                        int num = 0, hege = 0;
                        int TempCol1, TempRow1, TempCol2, TempRow2, TempJiDuShu;
                        string zxymand1, zxymand2;
                        string[] zxymand;
                        // Text such as "0.5<x" gives the multiplier "0.5"; without '<' the
                        // multiplier is "1".
                        if(!string.IsNullOrWhiteSpace(list[10]) && list[10].IndexOf('<') != -1)
                        {
                            zxymand = list[10].Split('<');
                            zxymand1 = zxymand[0];
                            zxymand2 = zxymand[1];
                        }
                        else
                        {
                            zxymand1 = "1";
                            zxymand2 = "";
                        }
                        string isGSLT = list[9];

                        if (int.TryParse(list[0], out TempCol1) && int.TryParse(list[1], out TempRow1) && int.TryParse(list[2], out TempCol2) && int.TryParse(list[3], out TempRow2) && int.TryParse(list[4], out TempJiDuShu))
                        {
                            int dxkzlCol = 0, dxkzlRow = 0, dxkzlSheet = 0;
                            // When the cell variable 检验批容量[] exists, its numeric text times the
                            // multiplier, truncated, is the point count; 20 with multiplier 0.5
                            // gives 10. Non-integer text leaves num at 0, which gives an empty
                            // value list. A multiplier that is not a number makes
                            // Convert.ToDecimal throw.
                            if (_cell.GetCellVar("检验批容量[]", ref dxkzlCol, ref dxkzlRow, ref dxkzlSheet))
                            {
                                string dxkzlTemp = DeleteTrimEnd(_cell.GetCellString(dxkzlCol, dxkzlRow, dxkzlSheet));
                                if (int.TryParse(dxkzlTemp, out num))
                                {
                                    num = (int)((decimal)num * Convert.ToDecimal(zxymand1));
                                }
                            }
                            else
                            {
                                // Without that cell variable, the count comes from the rectangle,
                                // using the same merge skipping as the fill loop.
                                for (int i = TempRow1; i <= TempRow2; i++)
                                {
                                    for (int j = TempCol1; j <= TempCol2; j++)
                                    {
                                        num++;
                                        var pos = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                                        j = pos.Col;
                                    }
                                }
                            }


                            if (decimal.TryParse(strPJ, out pj) && decimal.TryParse(strBZ, out bz) && decimal.TryParse(_randomPassRate.ToString(), out bzl) && decimal.TryParse(strGSL, out gsL))
                            {
                                int baoliuzhengshumax = 0;
                                //保留的小数位数为两个限值中的最大小数位数
                                if (pj.ToString().IndexOf('.') > -1)
                                {
                                    baoliuzhengshumax = pj.ToString().Split('.')[1].Length;
                                }
                                if (bz.ToString().IndexOf('.') > -1)
                                {
                                    baoliuzhengshumax = bz.ToString().Split('.')[1].Length > baoliuzhengshumax ? bz.ToString().Split('.')[1].Length : baoliuzhengshumax;
                                }
                                PJ = (int)(pj * (decimal)Math.Pow(10, baoliuzhengshumax));
                                BZ = (int)(bz * (decimal)Math.Pow(10, baoliuzhengshumax));
                                int GSL, GSR;
                                // Here GSR is the outer upper bound and GSL the outer lower bound,
                                // with the same ×1.5 / ×0.5 widening as in SinglePingDing.
                                if (isGSLT == "True")
                                {
                                    GSR = BZ;
                                }
                                else
                                {
                                    if (BZ >= 0) GSR = (int)(BZ * (decimal)1.5);
                                    else GSR = (int)(BZ * (decimal)0.5);
                                }
                                if (strGSR == "True")
                                {
                                    GSL = PJ;
                                }
                                else
                                {
                                    if (PJ >= 0) GSL = (int)(PJ * (decimal)0.5);
                                    else GSL = (int)(PJ * (decimal)1.5);

                                }
                                if (isGSLT == "True" && strGSR == "True")
                                {
                                    hege = num;
                                }
                                else
                                {
                                    // Same pass-count draw as SinglePingDing: 10 points at rate
                                    // 0.8 give 8 to 10.
                                    var value0 = (decimal)num * bzl;
                                    value0 = Math.Ceiling(value0);
                                    hege = _random.Next((int)value0, num + 1);
                                }
                                // Arguments follow GetRandomList's order: lower limit, upper
                                // limit, outer lower bound, outer upper bound.
                                List<string> sj = GetRandomList(PJ, BZ, GSL, GSR, num, hege, baoliuzhengshumax);//传递实际的值

                                int countx = 0;
                                switch (_fillingType)
                                {

                                    case RandomFillingRangeType.SelectedCells:
                                        int selectcol = 0;
                                        int selectrow = 0;
                                        int selectendcol = 0;
                                        int selectendrow = 0;
                                        _cell.GetSelectRange(ref selectcol, ref selectrow, ref selectendcol, ref selectendrow);
                                        if (!(TempRow1 >= selectrow && TempRow2 <= selectendrow && TempCol1 >= selectcol && TempCol2 <= selectendcol))
                                        {
                                            return "";
                                        }
                                        break;
                                    // This inverts the SinglePingDing check: the fill is cancelled
                                    // only when every visited cell is blank, so one non-blank cell
                                    // is enough to refill the whole rectangle.
                                    case RandomFillingRangeType.HasValueCells:
                                        bool bl = true;
                                        for (int i = TempRow1; i <= TempRow2; i++)
                                        {
                                            for (int j = TempCol1; j <= TempCol2; j++)
                                            {
                                                if (_cell.GetCellString(j, i, TempJiDuShu).Trim() != "")
                                                {
                                                    bl = false;
                                                    break;
                                                }
                                                var pos1 = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                                                j = pos1.Col;
                                            }
                                        }
                                        if (bl) return "";
                                        break;

                                }
                                for (int i = TempRow1; i <= TempRow2; i++)
                                {
                                    for (int j = TempCol1; j <= TempCol2; j++)
                                    {

                                        // The batch-size count can differ from the number of
                                        // cells. Cells past the end of the list are cleared and
                                        // reset to image -1 with black text, and list entries
                                        // beyond the last cell go unused.
                                        if (countx >= sj.Count)
                                        {
                                            _cell.SetCellString(j, i, TempJiDuShu, "");
                                            _cell.SetCellImage(j, i, TempJiDuShu, -1, 2, 2, 2);
                                            _cell.SetCellTextColor(j, i, TempJiDuShu, _cell.FindColorIndex(CellUtils.GetRGBFromColor(Color.Black), 1));
                                        }
                                        else
                                        {

                                            // A non-numeric entry uses up a slot and leaves the
                                            // cell as it was, as in SinglePingDing.
                                            if (!decimal.TryParse(sj[countx], out pj))
                                            {
                                                countx++;
                                                continue;
                                            }
                                            pj = pj * (decimal)Math.Pow(10, baoliuzhengshumax);
                                            _cell.SetCellDouble(j, i, TempJiDuShu, Convert.ToDouble(sj[countx]));

                                            countx++;
                                            // The red-text bounds use list[7] as the factor.
                                            decimal xx = (decimal)(PJ) * gsL;
                                            decimal xxx = (decimal)(BZ) * gsL;

                                            _cell.SetCellFontAutoZoom(j, i, TempJiDuShu, 2);
                                            if (pj > BZ || pj < PJ)
                                            {
                                                _cell.SetCellImage(j, i, TempJiDuShu, 0, 2, 2, 2);
                                                if (pj > xxx || pj < xx) _cell.SetCellTextColor(j, i, TempJiDuShu, _cell.FindColorIndex(CellUtils.GetRGBFromColor(Color.Red), 1));
                                                else _cell.SetCellTextColor(j, i, TempJiDuShu, _cell.FindColorIndex(CellUtils.GetRGBFromColor(Color.Black), 1));
                                            }
                                            else
                                            {
                                                _cell.SetCellImage(j, i, TempJiDuShu, -1, 2, 2, 2);
                                                _cell.SetCellTextColor(j, i, TempJiDuShu, _cell.FindColorIndex(CellUtils.GetRGBFromColor(Color.Black), 1));
                                            }

                                            var col12 = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                                            j = col12.Col;
                                        }
                                    }
                                }

                                //合格率  范围（TempCol1,TempRow1,TempCol2,TempRow2,TempJiDuShu）

                                int col1 = 0, row1 = 0, sheet1 = 0;
                                //应测点数为0时合格率为空
                                bool zzz = _cell.GetCellVar(@"" + TempJiDuShu + "&合格率[" + TempCol1 + "," + TempRow1 + "," + TempCol2 + "," + TempRow2 + "]", ref col1, ref row1, ref sheet1);
                                if (zzz)
                                {
                                    if (num != 0)
                                        _cell.SetCellString(col1, row1, sheet1, "" + string.Format(@"{0:0%}", 1.0 * hege / num));
                                    else
                                        _cell.SetCellString(col1, row1, sheet1, "");
                                }

                                // The pass count and point count are written as plain integers,
                                // whichever source num came from.
                                zzz = _cell.GetCellVar(@"" + TempJiDuShu + "&合格率数量[" + TempCol1 + "," + TempRow1 + "," + TempCol2 + "," + TempRow2 + "]", ref col1, ref row1, ref sheet1);
                                if (zzz) _cell.SetCellString(col1, row1, sheet1, string.Format(@"{0}", hege));

                                zzz = _cell.GetCellVar(@"" + TempJiDuShu + "&应测点数[" + TempCol1 + "," + TempRow1 + "," + TempCol2 + "," + TempRow2 + "]", ref col1, ref row1, ref sheet1);
                                if (zzz) _cell.SetCellString(col1, row1, sheet1, string.Format(@"{0}", num));
                            }
                        }

                    }
                }

                return "";

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 多选择 通过0和1去判断填充平定值的公式 单选框在检验额中是几个条件，则取第几个
        /// </summary>
        private string NewMultiplePingDing(string[] list)
        {
            // Same choice-box search as MultiplePingDing; it passes the parameters to
            // NewSinglePingDing when the ticked column is this formula's column.
            if (list.Length == 11)
            {
                //在表页中找到选中的选择框所在的列
                int TempJiDuShu;
                int col = -1;
                if (int.TryParse(list[4], out TempJiDuShu))
                {
                    int colTemp = _cell.GetCols(TempJiDuShu);
                    int rowTemp = _cell.GetRows(TempJiDuShu);
                    for (int i = 0; i < rowTemp; i++)
                    {
                        bool isFind = false;
                        for (int j = 0; j < colTemp; j++)
                        {
                            int a = _cell.GetCellType(j, i, TempJiDuShu);
                            double b = _cell.GetCellDouble(j, i, TempJiDuShu);
                            if (a == (int)CellType.Judge && b == 1)
                            {
                                col = j;
                                isFind = true;
                                break;
                            }
                            var position = CellUtils.IsMergeRange(_cell, TempJiDuShu, j, i);
                            j = position.Col;
                        }
                        if (isFind)
                        {
                            break;
                        }
                    }
                    if (col != -1 && col == _col)
                    {
                        NewSinglePingDing(list);
                    }
                }
            }

            return "";
        }
        #region 辅助
        /// <summary>
        /// 提取内容中的数值
        /// </summary>
        /// <param name="content">内容</param>
        /// <returns></returns>
        private string DeleteTrimEnd(string content)
        {
            // Used on cell text by AMultiplyB, AChangeInsertChoucha, Sum and NewSinglePingDing
            // before numeric parsing.
            return StringUtils.StringNumberSum(content);
        }

        #endregion
    }
}

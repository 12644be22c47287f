/*
 * Builds a filled Yuan record workbook from a Jian form and returns its content. BuildYun2 loads
 * the Jian content into the given AxCell, detects its layout (V4, V3, or V2/V1) and turns each
 * project into a YuanProject whose records pair a part with a result, generating random values or
 * texts to match the checked and passed counts. It then picks one builder by yuanName. The builder
 * reloads the Yuan template into the same cell, copies sheet 0 for each extra page, fills rows and
 * header values and returns the content. Because the cell is shared, every Jian read must happen
 * before that reload.
 */
using System;
using System.Collections.Generic;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Models;
using NY.Common.Utils;
using WELMEREL.Cell;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using WELMEREL.Cell.Utils;
using WELMEREL.Cell.Ver1;
using DalveMex.CellCommandHandlesr.Utils;
using CellUtils = NY.Cell.CellUtils;
using CommonUtils = WELMEREL.Cell.Utils.CommonUtils;

namespace DalveMex.CellCommandHandlesr {
	/// <summary>
	/// Handles BuildYuanCommand by writing the built content back into the command instead of
	/// returning it. The class keeps no instance state, since every field declared in it is a
	/// const, so one instance can serve repeated calls. The only mutable state is the AxCell passed
	/// in through the command, which every method below reads from or rewrites.
	/// </summary>
	public class YuanCommandHandlers : ICommandHandler<BuildYuanCommand> {
		/// <summary>
		/// Each name constant is compared with yuanName by exact string equality in BuildYun2 and
		/// BuildYunForCommon, so the passed name must match these texts character for character. A
		/// name that matches none of the branches in BuildYun2 falls through to BuildYunForCommon.
		/// YUAN_NAME_JILIN is not compared anywhere in this class, so that name takes the common
		/// builder too.
		/// </summary>
		private const string YUAN_NAME_GUOBIAO = "国标原始记录GB50300-2013";
		private const string YUAN_NAME_NINGBO = "宁波原始记录";
		private const string YUAN_NAME_GUANGXI = "广西原始记录";
		private const string YUAN_NAME_XINJIANG = "新疆原始记录";
		private const string YUAN_NAME_SHANXI = "山西原始记录";
		private const string YUAN_NAME_HUBEI = "湖北原始记录";
		private const string YUAN_NAME_SHANDONG = "山东原始记录";
		private const string YUAN_NAME_GUANGDONG = "广东原始记录";
		private const string YUAN_NAME_FUJIAN = "福建原始记录";
		private const string YUAN_NAME_NEIMENGGU = "内蒙古原始记录";
		private const string YUAN_NAME_GANSU = "甘肃原始记录";
		private const string YUAN_NAME_JILIN = "吉林原始记录";

		/// <summary>
		/// 广东原始记录区域变量
		/// </summary>
		private const string GUANGDONG_AREA_YSYJMC = "验收依据名称[]";

		/// <summary>
		/// These area variable names are read only by BuildYunForGuangDong. Their cells are filled
		/// at the same row index as the 编号[] area, so a template should give them the same number
		/// of rows. Unlike the shared areas, they are not blanked before pages are copied.
		/// </summary>
		private const string GUANGDONG_AREA_YSGD = "验收规定[]";
		private const string GUANGDONG_AREA_SGYJGD = "施工依据规定[]";

		/// <summary>
		/// 广东表页每页行数
		/// </summary>
		private const int GUANGDONG_ROW_COUNT = 5;

		/// <summary>
		/// 宁波原始记录每页面条文编码、验收项目区域个数（共6个）
		/// </summary>
		private const int NING_BO_YUAN_PER_PAGE_AREA_AMOUNT = 6;

		/// <summary>
		/// Copies the command's fields into BuildYun2 by position. Several parameters share a type
		/// (three XFunc&lt;string&gt; delegates, the two precision ints, and the two byte arrays),
		/// so swapping two of them would still compile but silently fill the wrong cells.
		/// Less2RandomDecimalDigits becomes the precision used only when a random range is exactly
		/// 0 to 2.
		/// </summary>
		public void Handle(BuildYuanCommand command) {
			var content = BuildYun2(command.JianCheckRecordFormatContent, command.Cell, command.ProjectInfoName, command.ProjectInfoSortNo, command.ProjectInfoCellContent, command.GetProjectInfoFbfxName, command.GetProjectInfoFbfxNumber,
				command.GetProjectInfoFbfxBuZiName, command.CapacityAndPartes, command.YuanName, command.YuanCellContent, command.Less2RandomDecimalDigits, command.RandomDecimalDigits, command.AutoFillRandom);
			// Callers read the result from ReturnCellContent after dispatch. When
			// BuildYuanForShanXi finds no projects it hands back the template bytes unchanged, so
			// an unchanged template is a valid result here.
			command.ReturnCellContent = content;
		}

		/// <summary>
		/// 计算2版及之后的检查记录
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="checkRecordPosition">检查记录，如为空则将根据实际抽样数量的位置与记录的位置有一定的关系计算得出</param>
		/// <param name="checkAmountPosition">实际抽样数量</param>
		private void GetProjectCheckAndPassAmountInJian(
			string checkRecordFormatContent,
			AxCell cell,
			CellPosition checkRecordPosition,
			CellPosition checkAmountPosition,
			string projectName,
			out bool isFull,
			out double? checkAmount,
			out double? passAmount
		) {
			// All three outputs are reset first, so every early return below leaves isFull false
			// and both amounts null unless a later step sets them.
			isFull = false;
			checkAmount = null;
			passAmount = null;
			// When the form has no record cell for the project, the record is taken to sit in the
			// merged range just right of the check-amount cell. Example: an amount cell merged
			// over C5:D5 ends at D5, so the record range is the merged range containing E5. With
			// neither position known, nothing is derived and the method returns after the full
			// check.
			if (checkRecordPosition == null) {
				if (checkAmountPosition != null) {
					var checkAmountCellEndPosition = NY.Cell.CellUtils.GetMergeRangeEndPosition(cell, checkAmountPosition.Sheet, checkAmountPosition.Col, checkAmountPosition.Row);
					checkRecordPosition = NY.Cell.CellUtils.GetMergeRangePostion(cell, new CellPosition {
						Row = checkAmountCellEndPosition.Row,
						Col = checkAmountCellEndPosition.Col + 1,
						Sheet = checkAmountCellEndPosition.Sheet,
					});
				}
			}

			// A trimmed amount text starting with "全" marks the project as fully checked. This
			// check runs even when no record cell exists, and it does not stop the amount parsing
			// below, so a full project can still report numbers.
			if (checkAmountPosition != null) {
				// 如果工程量为"全"
				var checkAmountOriginString = NY.Common.Utils.StringUtils.Trim(CellUtils.GetCellString(cell, checkAmountPosition));
				if (checkAmountOriginString.StartsWith("全")) {
					isFull = true;
				}
			}

			// Without a record position there is nothing to parse, so only isFull may have
			// changed.
			if (checkRecordPosition == null) {
				return;
			}
			var checkRecordString = NY.Cell.CellUtils.GetCellString(cell, checkRecordPosition);
			double? noPassAmount;
			int? passRatePercent;
			// The record text is parsed against the checkRecordFormatContent pattern to get the
			// checked and passed counts. The no-pass count and pass rate it also yields are
			// discarded here.
			JianCheckResultUtils.GetNumberFromContent(checkRecordFormatContent, checkRecordString, out checkAmount, out passAmount, out noPassAmount, out passRatePercent);
			// Falls back to the amount cell when the record text gives no checked count. Example:
			// empty record text and an amount cell reading " 10 " give checkAmount 10 with
			// passAmount left null, and BuildYun2 then treats every sample as passed. Text that
			// does not parse leaves checkAmount null, and the project is skipped except for
			// Guangdong.
			if (!checkAmount.HasValue) {
				if (checkAmountPosition != null) {
					var checkAmountOriginString = NY.Common.Utils.StringUtils.Trim(CellUtils.GetCellString(cell, checkAmountPosition));
					checkAmount = NY.Common.Utils.ConvertUtils.NullableDoubleParse(checkAmountOriginString);
				}
			}
		}

		/// <summary>
		/// （在“检验批质量验收记录”附录二版employVersion=2）获取检验批中各部分的检查结果和实际抽样数量
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="jianData"></param>
		/// <returns></returns>
		private List<YuanProjectItem> GetYunProjectItemsByVer2(string checkRecordFormatContent, AxCell cell, JianModel jianData) {
			// Returns an empty list rather than null when ProjectSettings is null, so BuildYun2's
			// count check simply adds no projects.
			var results = new List<YuanProjectItem>();
			if (jianData.ProjectSettings != null) {
				foreach (var project in jianData.ProjectSettings) {
					// Positions come from cell variables keyed by the project name, so two
					// projects with the same name share the same cells. Either lookup may yield
					// null when the form lacks that variable, and
					// GetProjectCheckAndPassAmountInJian accepts both nulls.
					var recordCellPosition = NY.Cell.CellUtils.GetCellPositionByCellVar(cell, $"检查记录[{project.Name}]");
					var checkAmountCellPosition = NY.Cell.CellUtils.GetCellPositionByCellVar(cell, $"实际抽样数量[{project.Name}]");

					bool isFull;
					double? checkAmount;
					double? passAmount;
					GetProjectCheckAndPassAmountInJian(checkRecordFormatContent, cell, recordCellPosition, checkAmountCellPosition, project.Name, out isFull, out checkAmount, out passAmount);

					// V2 and V1 items carry pass and no-pass text lists but no RelationCapacities.
					// When parts are assigned later, they therefore draw only from the "" key of
					// parteAxises.
					var yItem = new YuanProjectItem {
						IsPrimaryProject = project.IsPrimary,
						Name = project.Name,
						Number = project.Number,
						RandomStartValue = project.RandomParameter?.StartValue,
						RandomEndValue = project.RandomParameter?.EndValue,
						RandomMinValue = project.RandomParameter?.MinValue,
						RandomMaxValue = project.RandomParameter?.MaxValue,
						IsFull = isFull,
						CheckAmount = checkAmount,
						PassAmount = passAmount,
						PassTextList = project.CheckTextParameter?.PassTexts,
						NoPassTextList = project.CheckTextParameter?.NoPassTexts,
					};
					results.Add(yItem);
				}
			}
			return results;
		}

		/// <summary>
		/// （在“检验批质量验收记录”附录二第4版employVersion=3）获取检验批中各部分的检查结果和实际抽样数量
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="jianData"></param>
		/// <returns></returns>
		private List<YuanProjectItem> GetYunProjectItemsByV3(string checkRecordFormatContent, AxCell cell, JianV3Model jianData) {
			// Same shape as the V2 reader, but record and amount positions come straight from each
			// V3 project instead of named cell variables. A null Projects list yields an empty
			// result.
			var results = new List<YuanProjectItem>();
			if (jianData.Projects != null) {
				foreach (var project in jianData.Projects) {
					var recordCellPosition = project.RecordPosition;
					var checkAmountCellPosition = project.CheckAmountPosition;

					bool isFull;
					double? checkAmount;
					double? passAmount;
					GetProjectCheckAndPassAmountInJian(checkRecordFormatContent, cell, recordCellPosition, checkAmountCellPosition, project.Name, out isFull, out checkAmount, out passAmount);

					// V3 items carry RelationCapacities but no pass or no-pass texts. Their
					// results therefore come from random settings or fall back to fixed texts, and
					// their parts are drawn from the capacities named in RelationCapacities.
					var yItem = new YuanProjectItem {
						IsPrimaryProject = project.Type == ProjectType.Primary,
						Name = project.Name,
						Number = project.Number,
						RandomStartValue = project.RandomSetting?.StartValue,
						RandomEndValue = project.RandomSetting?.EndValue,
						RandomMinValue = project.RandomSetting?.MinValue,
						RandomMaxValue = project.RandomSetting?.MaxValue,
						IsFull = isFull,
						CheckAmount = checkAmount,
						PassAmount = passAmount,
						RelationCapacities = project.RelationCapacityTypeNames,
					};
					results.Add(yItem);
				}
			}
			return results;
		}

		/// <summary>
		/// 从容量区域文本中拆分出以逗号分割的容量片段
		/// </summary>
		/// <param name="capacityText"></param>
		/// <returns></returns>
		private List<string> AnayleJianCapacityFilledParts(string capacityText) {
			// Returns the distinct non-null keys of the parsed capacity map in first-seen order.
			// Example: keys "A", "B", "A" and null give ["A","B"]. The method returns null when
			// the parser returns null, and an empty list when every key is null; the caller treats
			// both the same way.
			var capacityAmountAndUnits = CommonUtils.AnayleCapacityAmountAndUnit(capacityText);
			if (capacityAmountAndUnits != null) {
				var jianItems = new List<string>();
				foreach (var kv in capacityAmountAndUnits) {
					if (kv.Key != null) {
						if (!jianItems.Contains(kv.Key)) {
							jianItems.Add(kv.Key);
						}
					}
				}
				return jianItems;
			}
			return null;
		}


		/// <summary>
		/// （在“检验批质量验收记录”附录二版employVersion=3、4、5、6、7、8）计算输出检验批检查数据区域的值
		/// </summary>
		/// <param name="cell"></param>
		/// <returns></returns>
		private byte[] BuildYun2(string checkRecordFormatContent, AxCell cell, string projectInfoName, int projectInfoSortNo, byte[] projectInfoCellContent, XFunc<string> getProjectInfoFbfxName, XFunc<string> getProjectInfoFbfxNumber,
			XFunc<string> getProjectInfoFbfxBuZiName, Dictionary<string, string[]> parteAxises,
			string yuanName,
			byte[] yuanCellContent,
			int randomLess2Precision, int randomPrecision, bool autoFillRandom) {
			// 去除parteAxises里所有的部位中的，\t,\r,\n,空格
			if (parteAxises?.Count > 0) {
				// Rewrites the strings inside the caller's arrays in place, so the cleaned part
				// names stay changed after this method returns. Null or empty entries are left as
				// they are.
				foreach (KeyValuePair<string, string[]> kv in parteAxises) {
					if (kv.Value?.Length > 0) {
						for (int i = 0; i < kv.Value.Length; i++) {
							var part = kv.Value[i];
							if (!string.IsNullOrEmpty(part)) {
								kv.Value[i] = NY.Common.Utils.StringUtils.ClearSpaceAndMore(part);
							}
						}
					}
				}
			}

			// Collects one YuanProject per reported project. Projects with a checked count below 1
			// are added only for Guangdong, so list order and length can differ from the Jian
			// project list.
			var yuanProjects = new List<YuanProject>();
			// Loads the Jian content into the shared cell. The layout checks and reads below all
			// see this content, and the Guangdong lookups after the project loop still rely on it,
			// because the builders replace it only when they load yuanCellContent.
			CellUtils.SetContent(cell, projectInfoCellContent);

			// The V4 check runs first; V3 and then V2/V1 are tried only when the content is not
			// V4.
			if (WELMEREL.Cell.JianV4.JianV4Model.IsV4(cell)) {
				var jianV4Info = WELMEREL.Cell.JianV4.JianV4Model.GetJianV4Model(cell);
				// Capacity part names are parsed from the capacity cell text on the form.
				var jianCapacityFilledParts = AnayleJianCapacityFilledParts(CellUtils.GetCellString(cell, jianV4Info.CapacityPosition));
				// With no named parts, one "" part stands in so projects still get samples. With
				// several parts, "" is dropped so that it cannot split samples away from named
				// parts. Example: null gives [""], and ["", "X"] gives ["X"].
				if (jianCapacityFilledParts == null || jianCapacityFilledParts.Count == 0) {
					jianCapacityFilledParts = new List<string> { "" };
				} else if (jianCapacityFilledParts.Count > 1) {
					if (jianCapacityFilledParts.Contains("")) {
						jianCapacityFilledParts.Remove("");
					}
				}

				// A null or empty project list leaves yuanProjects empty; the later builders then
				// fill only header values, and the Shanxi builder returns the template unchanged.
				if (jianV4Info.Projects?.Count > 0) {
					foreach (var v4Project in jianV4Info.Projects) {
						// Keeps the filled parts for which this project has a non-null
						// check-amount setting keyed by that part, in capacity order. Samples are
						// spread only over these parts.
						var relationParts = jianCapacityFilledParts.XFindAll(m => v4Project.PartCheckAmountSettings?.XFindAll(m2 => m2.Value != null)?.XAny(m2 => m2.Key == m) == true);
						// Takes the first non-null random setting whose key is a filled part. It
						// fills only the project-level Random* fields; each generated number below
						// uses the setting of its own item's part instead.
						var firstPartRandomSetting = v4Project.PartRandomSettings?.XFindAll(m => m.Value != null && jianCapacityFilledParts.Contains(m.Key))?.FirstOrDefault().Value;

						bool isFull;
						double? checkAmount;
						double? passAmount;
						// Reads this project's full flag and counts. Positions come from the V4
						// model, so a null record position is derived from the amount cell as
						// described above.
						GetProjectCheckAndPassAmountInJian(checkRecordFormatContent, cell, v4Project.RecordPosition, v4Project.CheckAmountPosition, v4Project.Name, out isFull, out checkAmount, out passAmount);
						// A fully checked project becomes one "全数" record reading "符合要求", with no
						// random values and no axis assignment.
						if (isFull) {
							yuanProjects.Add(new YuanProject {
								IsPrimary = v4Project.IsPrimary,
								Name = v4Project.Name,
								Number = v4Project.Number,
								RandomStartValue = firstPartRandomSetting?.StartValue,
								RandomMinValue = firstPartRandomSetting?.MinValue,
								RandomMaxValue = firstPartRandomSetting?.MaxValue,
								RandomEndValue = firstPartRandomSetting?.EndValue,
								Records = new List<YuanProjectRecord> {
									new YuanProjectRecord {
										Part = "全数",
										Result = "符合要求",
									},
								},
							});
						} else {
							// A null checkAmount compares as false here, so projects with no
							// parsed count and those below 1 both go to the branch that only
							// Guangdong fills.
							if (checkAmount >= 1) {
								var yuanProject = new YuanProject {
									IsPrimary = v4Project.IsPrimary,
									Name = v4Project.Name,
									Number = v4Project.Number,
									RandomEndValue = firstPartRandomSetting?.EndValue,
									RandomMaxValue = firstPartRandomSetting?.MaxValue,
									RandomMinValue = firstPartRandomSetting?.MinValue,
									RandomStartValue = firstPartRandomSetting?.StartValue,
									Records = new List<YuanProjectRecord>(),
								};

								// Fractional counts are floored, so a checked count of 10.7 yields
								// 10 samples.
								int amount = Convert.ToInt32(Math.Floor(checkAmount.Value));
								// The passed count is the floored passAmount, or the sample count
								// when passAmount is null, and is then bounded with amount and 0
								// through IfGtBecome and IfLtBecome.
								int passCount = NumberUtils.IfLtBecome((passAmount == null ? amount : Convert.ToInt32(Math.Floor(passAmount.Value))).IfGtBecome(amount, amount), 0, 0);
								var v4ProjectPartItems = new List<V4ProjectPartItem>();
								// This constant is the per-part floor passed to IfLtBecome when
								// samples are split across parts.
								const int everyPartMustCheckCount = 1;
								// Samples are split by integer division over the related parts.
								// Example: 7 samples over 3 parts gives 2 each, so 6 items, and
								// the loop below appends one more for the last part to make 7.
								if (relationParts?.Count > 0) {
									var partCount = NumberUtils.IfLtBecome(amount / relationParts.Count, everyPartMustCheckCount, everyPartMustCheckCount);
									foreach (var relationPart in relationParts) {
										for (int i = 0; i < partCount; i++) {
											v4ProjectPartItems.Add(new V4ProjectPartItem {
												Part = relationPart,
											});
										}
									}
									// Any remainder from the division goes to the last related
									// part, so leftover samples cluster there.
									if (v4ProjectPartItems.Count < amount) {
										var missingCount = amount - v4ProjectPartItems.Count;
										for (int i = 0; i < missingCount; i++) {
											v4ProjectPartItems.Add(new V4ProjectPartItem {
												Part = relationParts.LastOrDefault(),
											});
										}
									}
									// Trims the list to the sample count, dropping trailing items
									// first, so when the per-part floor overshoots it is the later
									// parts that lose samples.
									v4ProjectPartItems = v4ProjectPartItems.Take(amount);
								} else {
									// Without related parts every item has a null Part. Such items
									// get no axis, and the per-part random setting lookup below
									// then looks for a null key.
									for (int i = 0; i < amount; i++) {
										v4ProjectPartItems.Add(new V4ProjectPartItem());
									}
								}
								// Integer indices record the original order so the list can be
								// shuffled and then restored exactly.
								for (int i = 0; i < v4ProjectPartItems.Count; i++) {
									// 设整数索引，避免浮点问题，导致以下代码中使用OrderBy()函数时分组的不明确
									v4ProjectPartItems[i].OrderIndex = i;
								}
								// Picks which samples fail by shuffling, marking the first amount
								// minus passCount items, then sorting back by OrderIndex. Part
								// order is kept while failures land randomly. Example: 5 samples
								// with 3 passed marks 2 random items Unqualified.
								if (passCount < amount) {
									// 打乱顺序
									v4ProjectPartItems = v4ProjectPartItems.Intermingle();
									for (int i = 0; i < amount - passCount; i++) {
										v4ProjectPartItems[i].Unqualified = true;
									}
									v4ProjectPartItems = v4ProjectPartItems.OrderByAsc(m => m.OrderIndex);
								}

								// 为部位赋值
								var partAreasDictionaryForRandom = new Dictionary<string, List<string>>();
								foreach (KeyValuePair<string, string[]> kv in parteAxises) {
									if (kv.Value?.Length > 0) {
										var capacity = kv.Key;
										var partAreasForRandom = new List<string>(kv.Value).Intermingle();
										partAreasDictionaryForRandom.Add(capacity, partAreasForRandom);
									}
								}
								// Each item takes and removes the first remaining axis of its
								// part, so axes do not repeat within a project until the list runs
								// out. After that, the remaining items keep a null Axis.
								for (int i = 0; i < v4ProjectPartItems.Count; i++) {
									var partAreasForRandom = CollectionUtils.GetDictionaryValue(partAreasDictionaryForRandom, v4ProjectPartItems[i].Part);
									if (partAreasForRandom?.Count > 0) {
										// 如果为多芯样则尽量避免同一部位重复
										v4ProjectPartItems[i].Axis = partAreasForRandom[0];
										partAreasForRandom.RemoveAt(0);
									}
								}

								// 换算数据写入到yuanProjects
								foreach (var item in v4ProjectPartItems) {
									// Each item uses the random setting keyed by its own part. The
									// precision switches to randomLess2Precision only when the
									// range is exactly 0 to 2. The first argument to
									// CreateRandomNumber is the negated Unqualified flag, and
									// ShowImage marks the failed samples.
									var itemPartSetting = v4Project.PartRandomSettings.XFind(m => m.Key == item.Part).Value;
									if (itemPartSetting != null) {
										var precision = itemPartSetting.StartValue == 0 && itemPartSetting.EndValue == 2 ? randomLess2Precision : randomPrecision;
										var num = CommonUtils.CreateRandomNumber(!item.Unqualified, precision, itemPartSetting.StartValue, itemPartSetting.EndValue, itemPartSetting.MinValue, itemPartSetting.MaxValue);
										yuanProject.Records.Add(
										new YuanProjectRecord {
											Part = item.Axis,
											Result = num.ToString(),
											ShowImage = item.Unqualified,
										});
									} else {
										// Parts without a random setting get "符合要求" for primary
										// projects and an empty result for general ones; no image
										// flag is set.
										yuanProject.Records.Add(
											new YuanProjectRecord {
												Part = item.Axis,
												Result = v4Project.IsPrimary ? "符合要求" : string.Empty,
											});
									}
								}
								yuanProjects.Add(yuanProject);
							} else {
								// For Guangdong only, a project without usable counts still yields
								// one record reading "编号". Its axis is the first entry listed for
								// a randomly chosen related part. For other names the project is
								// dropped.
								if (yuanName == YUAN_NAME_GUANGDONG) {
									string partString;
									// Without related parts the record's part text is empty.
									if (relationParts?.Count > 0) {
										partString = CollectionUtils.GetDictionaryValue(parteAxises, relationParts.Intermingle().FirstOrDefault()).FirstOrDefault();
									} else {
										partString = string.Empty;
									}
									yuanProjects.Add(
									new YuanProject {
										IsPrimary = v4Project.IsPrimary,
										Name = v4Project.Name,
										Number = v4Project.Number,
										RandomEndValue = firstPartRandomSetting?.EndValue,
										RandomMaxValue = firstPartRandomSetting?.MaxValue,
										RandomMinValue = firstPartRandomSetting?.MinValue,
										RandomStartValue = firstPartRandomSetting?.StartValue,
										Records = new List<YuanProjectRecord> {
											new YuanProjectRecord {
												Part = partString,
												Result = "编号",
											},
										},
									});
								}
							}
						}
					}
				}
			} else {
				// The non-V4 path first gathers YuanProjectItem values from a V3 or V2/V1 form,
				// then generates records from them. A form matching none of these checks yields no
				// projects.
				List<YuanProjectItem> yunProjectItems = null;
				// V3 is tested before the generic Jian check. Within Jian forms, IsV2 chooses the
				// direct reader, otherwise the V1 layout is converted into the V2 model first.
				if (WELMEREL.Cell.JianV3.JianV3Model.IsV3(cell)) {
					var jianData = WELMEREL.Cell.JianV3.JianV3Model.GetJianV3Model(cell);
					if (jianData != null) {
						yunProjectItems = GetYunProjectItemsByV3(checkRecordFormatContent, cell, jianData);
					}
				} else if (WELMEREL.Cell.Jian.JianModel.IsJian(cell)) {
					JianModel jianData;
					if (WELMEREL.Cell.Jian.JianModel.IsV2(cell)) {
						jianData = WELMEREL.Cell.Jian.JianModel.GetJianModel(cell);
					} else {
						jianData = JianUtils.GetJianDataFromV1(cell);
					}
					if (jianData != null) {
						yunProjectItems = GetYunProjectItemsByVer2(checkRecordFormatContent, cell, jianData);
					}
				}
				// A null or empty item list leaves yuanProjects empty, and builders then write
				// only header values.
				if (yunProjectItems?.Count > 0) {
					foreach (var yItem in yunProjectItems) {
						var passTexts = yItem.PassTextList;
						var noPassTexts = yItem.NoPassTextList;

						// Fully checked items become one "全数" record. Its result is one randomly
						// picked pass text when that list has entries, otherwise "符合要求".
						if (yItem.IsFull) {
							string randomPassText = "符合要求";
							if (passTexts.HasLength()) {
								randomPassText = passTexts[RandomUtils.CreateRandom().Next(0, passTexts.Count)];
							}
							yuanProjects.Add(new YuanProject {
								IsPrimary = yItem.IsPrimaryProject,
								Name = yItem.Name,
								Number = yItem.Number,
								RandomStartValue = yItem.RandomStartValue,
								RandomMinValue = yItem.RandomMinValue,
								RandomMaxValue = yItem.RandomMaxValue,
								RandomEndValue = yItem.RandomEndValue,
								Records = new List<YuanProjectRecord> {
									new YuanProjectRecord {
										Part = "全数",
										Result = randomPassText,
									},
								},
							});
						} else {
							// A null CheckAmount compares as false, so the item goes to the branch
							// that only Guangdong fills.
							if (yItem.CheckAmount >= 1) {
								int amount = Convert.ToInt32(Math.Floor(yItem.CheckAmount.Value));
								List<double> randomResult = null;
								List<string> passTextResult = null;
								// Random generation needs all four bounds; missing any one of them
								// falls back to the text lists.
								var hasRandomSetting = yItem.RandomStartValue != null
									&& yItem.RandomEndValue != null
									&& yItem.RandomMinValue != null
									&& yItem.RandomMaxValue != null;
								// Values are generated only when PassAmount is known and there is
								// either a random setting or some text. Otherwise both result
								// lists stay null and the record loop below uses fixed fallbacks.
								if (yItem.PassAmount != null
									&& (hasRandomSetting
									|| passTexts.HasLength()
									|| noPassTexts.HasLength()
									)) {
									// The floored pass count is clamped to [0, amount]. Example: 8
									// samples with PassAmount 9.5 gives 9, which is cut to 8; a
									// negative count becomes 0.
									int passCount = Convert.ToInt32(Math.Floor(yItem.PassAmount.Value));
									if (passCount >= amount) {
										passCount = amount;
									}
									if (passCount < 0) {
										passCount = 0;
									}
									// A random setting wins over text lists. CreateRandomNumber is
									// given the sample and pass counts together with the range
									// bounds, and the 0-to-2 range again selects the smaller
									// precision.
									if (hasRandomSetting) {
										var precision = yItem.RandomStartValue == 0 && yItem.RandomEndValue == 2 ? randomLess2Precision : randomPrecision;
										// 随机数结果
										randomResult = CommonUtils.CreateRandomNumber(amount, passCount, precision, yItem.RandomStartValue.Value, yItem.RandomEndValue.Value, yItem.RandomMinValue.Value, yItem.RandomMaxValue.Value);
									} else if (passTexts.HasLength() || noPassTexts.HasLength()) {
										// The first amount minus passCount entries take random
										// no-pass texts, or empty when that list is missing. The
										// rest take pass texts, and the list is then shuffled.
										// Example: 4 samples with 3 passed gives one no-pass text
										// placed randomly among three pass texts.
										passTextResult = new List<string>();
										for (int i = 0; i < amount; ++i) {
											string text = string.Empty;
											if (i < amount - passCount) {
												if (noPassTexts.HasLength()) {
													text = noPassTexts[RandomUtils.CreateRandom().Next(0, noPassTexts.Count)];
												}
											} else {
												if (passTexts.HasLength()) {
													text = passTexts[RandomUtils.CreateRandom().Next(0, passTexts.Count)];
												}
											}
											passTextResult.Add(text);
										}
										passTextResult = passTextResult.Intermingle();
									}
								}

								// Builds the shuffled list of part names for this item's records.
								// Only the names of the matched capacity keys are used, or those
								// under the "" key.
								List<string> parts;
								// 打乱次序分配不同部位
								if (parteAxises?.Count > 0) {
									// Items with RelationCapacities use the "" key alone when it
									// is the only key. Otherwise they use every key named in
									// RelationCapacities, so an item can draw parts from several
									// capacities.
									if (yItem.RelationCapacities?.Count > 0) {
										if (parteAxises.Count == 1 && parteAxises.ContainsKey("")) {
											parts = new List<string>(parteAxises[""]);
										} else {
											parts = new List<string>();
											foreach (var kv in parteAxises) {
												if (yItem.RelationCapacities.Contains(kv.Key) && kv.Value?.Length > 0) {
													parts.AddRange(kv.Value);
												}
											}
										}
									} else {
										// Items without RelationCapacities, which includes every
										// V2/V1 item, draw only from the "" key and get no parts
										// if it is absent.
										if (parteAxises.ContainsKey("")) {
											parts = new List<string>(parteAxises[""]);
										} else {
											parts = new List<string>();
										}
									}
									parts = parts.Intermingle();
								} else {
									parts = new List<string>();
								}
								// Pads with empty strings up to the sample count so parts[i]
								// exists for every record; parts beyond the count are ignored.
								if (parts.Count < amount) {
									for (int i = parts.Count; i < amount; ++i) {
										parts.Add(string.Empty);
									}
								}

								// One YuanProject per sampled item, with one record per sample in
								// the order parts were shuffled.
								var yuanProject = new YuanProject {
									IsPrimary = yItem.IsPrimaryProject,
									Name = yItem.Name,
									Number = yItem.Number,
									RandomEndValue = yItem.RandomEndValue,
									RandomMaxValue = yItem.RandomMaxValue,
									RandomMinValue = yItem.RandomMinValue,
									RandomStartValue = yItem.RandomStartValue,
									Records = new List<YuanProjectRecord>(),
								};
								// Primary projects use the random value at the same index, else a
								// freshly picked pass text for each record, else "符合要求". The
								// shuffled no-pass list is not read for them, so primary records
								// never show no-pass text.
								for (int i = 0; i < amount; ++i) {
									if (yItem.IsPrimaryProject) {
										string passText = string.Empty;
										if (randomResult?.Count > 0) {
											passText = randomResult[i].ToString();
										} else if (passTexts.HasLength()) {
											passText = passTexts[RandomUtils.CreateRandom().Next(0, passTexts.Count)];
										} else {
											passText = "符合要求";
										}
										yuanProject.Records.Add(
											new YuanProjectRecord {
												Part = parts[i],
												Result = passText,
											});
									} else {
										// General projects show the random value and flag
										// ShowImage when it lies outside [RandomStartValue,
										// RandomEndValue]. Example: range 0 to 8 with value 9.2 is
										// flagged. Without random values they take the shuffled
										// text, and with neither the result is empty.
										string passText = string.Empty;
										bool showImage = false;
										if (randomResult?.Count > 0) {
											var num = randomResult[i];
											passText = num.ToString();
											if (!(yItem.RandomStartValue <= num && num <= yItem.RandomEndValue)) {
												showImage = true;
											}
										} else if (passTextResult?.Count > 0) {
											passText = passTextResult[i];
										}
										yuanProject.Records.Add(
											new YuanProjectRecord {
												Part = parts[i],
												Result = passText,
												ShowImage = showImage
											});
									}
								}
								yuanProjects.Add(yuanProject);
							} else {
								// Guangdong-only placeholder for items without usable counts: one
								// "编号" record whose part is the first shuffled part, or empty.
								if (yuanName == YUAN_NAME_GUANGDONG) {
									List<string> parts;
									if (parteAxises?.Count > 0) {
										// 打乱次序分配不同部位
										if (yItem.RelationCapacities?.Count > 0) {
											if (parteAxises.Count == 1 && parteAxises.ContainsKey("")) {
												parts = new List<string>(parteAxises[""]);
											} else {
												parts = new List<string>();
												foreach (var kv in parteAxises) {
													if (yItem.RelationCapacities.Contains(kv.Key) && kv.Value?.Length > 0) {
														parts.AddRange(kv.Value);
													}
												}
											}
										} else {
											if (parteAxises.ContainsKey("")) {
												parts = new List<string>(parteAxises[""]);
											} else {
												parts = new List<string>();
											}
										}
										parts = parts.Intermingle();
									} else {
										parts = new List<string>();
									}
									yuanProjects.Add(new YuanProject {
										IsPrimary = yItem.IsPrimaryProject,
										Name = yItem.Name,
										Number = yItem.Number,
										RandomStartValue = yItem.RandomStartValue,
										RandomMinValue = yItem.RandomMinValue,
										RandomMaxValue = yItem.RandomMaxValue,
										RandomEndValue = yItem.RandomEndValue,
										Records = new List<YuanProjectRecord> {
											new YuanProjectRecord {
												Part = parts.Count == 0 ? "" : parts[0],
												Result = "编号",
											},
										},
									});
								}
							}
						}
					}
				}
			}
			// Ningbo splits projects: a primary project keeps only its first record's result,
			// while a general project keeps every record with part, result and image flag.
			if (yuanName == YUAN_NAME_NINGBO) {
				var commonProjectItems = new List<NingBoYuanProjectItem>();
				var primaryProjectItems = new List<NingBoYuanPrimaryProjectItem>();

				foreach (var project in yuanProjects) {
					if (project.IsPrimary) {
						primaryProjectItems.Add(new NingBoYuanPrimaryProjectItem {
							Name = project.Name,
							Number = project.Number,
							Result = project.Records.FirstOrDefault()?.Result,
						});
					} else {
						commonProjectItems.Add(new NingBoYuanProjectItem {
							Name = project.Name,
							Number = project.Number,
							Items = project.Records.Mapping(m => new NingBoYuanProjectItem.Item {
								Part = m.Part,
								Result = m.Result,
								ShowImage = m.ShowImage,
							}),
						});
					}
				}

				return BuildYunForNingBo(cell, commonProjectItems, primaryProjectItems, yuanCellContent, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);
			}
			// Shanxi takes the YuanProject list directly because it groups records per project
			// into wide rows.
			if (yuanName == YUAN_NAME_SHANXI) {
				return BuildYuanForShanXi(cell, yuanProjects, yuanCellContent, projectInfoName, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);
			}
			// Shandong flattens every record into its own row that repeats the project's name and
			// number.
			if (yuanName == YUAN_NAME_SHANDONG) {
				var commonProjectItems = new List<CommonYuanProjectItem>();

				foreach (var project in yuanProjects) {
					foreach (var record in project.Records) {
						commonProjectItems.Add(new CommonYuanProjectItem {
							Name = project.Name,
							Number = project.Number,
							Part = record.Part,
							Result = record.Result,
							ShowImage = record.ShowImage,
						});
					}
				}
				return BuildYunForShanDong(yuanName, cell, commonProjectItems, yuanCellContent, projectInfoName, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);
			}

			// The two rule texts are read once from the Jian content still in the cell and copied
			// into every Guangdong item. They must be read here, before BuildYunForGuangDong
			// reloads the template.
			if (yuanName == YUAN_NAME_GUANGDONG) {
				var yuanItems = new List<GuangDongYuanProjectItem>();
				var SGYJGDString = GetGuangDongNextCellInfo(cell, "施工依据");
				var YSGDString = GetGuangDongNextCellInfo(cell, "验收依据");

				// Packs each project's numeric results into items of up to GUANGDONG_ROW_COUNT
				// values, one item per output row. Example: 12 numeric records give items holding
				// 5, 5 and 2 results.
				foreach (var yp in yuanProjects) {
					var yi = new GuangDongYuanProjectItem {
						Name = yp.Name,
						Number = yp.Number,
						Result = new List<string>(),
						ShowImage = new List<bool>(),
						SGYJGDString = SGYJGDString,
						YSGDString = YSGDString,
					};
					// hasOver records whether the item in progress holds values that are not yet
					// in yuanItems. It is reset for each record, so it ends true only when the
					// last record went into an unfinished item.
					var hasOver = false;
					foreach (var pr in yp.Records) {
						hasOver = false;
						// The item's part is overwritten by each record, so a packed row shows the
						// part of the last record it holds.
						yi.Part = pr.Part;
						// The range suffix is rebuilt from the plain name each time, so it never
						// accumulates. Start 0 gives "[≤end]", start equal to minus end gives
						// "[±end]", otherwise "[start~end]". Example: -5 and 5 give "name[±5]". A
						// fresh item after a full row gets its suffix on its next record.
						if (yp.RandomStartValue != null)
							if (yp.RandomStartValue.Value == 0) {
								yi.Name = yp.Name + "[≤" + yp.RandomEndValue.Value + "]";
							} else if (yp.RandomEndValue.Value + yp.RandomStartValue.Value == 0) {
								yi.Name = yp.Name + "[±" + yp.RandomEndValue.Value + "]";
							} else {
								yi.Name = yp.Name + "[" + yp.RandomStartValue.Value + "~" + yp.RandomEndValue.Value + "]";
							}

						double test1 = 0;
						// Parsing uses the current culture. Any non-numeric result, such as
						// "符合要求", ends the project's records at that point.
						if (double.TryParse(pr.Result, out test1)) {
							yi.Result.Add(pr.Result);
							yi.ShowImage.Add(pr.ShowImage);
						} else {
							// Looks up the result text on the Jian form for this project. It is
							// kept only when it contains "编号"; otherwise the row reads "合格". The
							// item is added and the loop stops, so records after it are dropped.
							var ss = GetGuangDongResult(cell, yp.Name);
							if (ss.Contains("编号")) {
								yi.Result.Add(ss);
							} else {
								yi.Result.Add("合格");
							}
							yi.ShowImage.Add(false);
							yuanItems.Add(yi);
							break;
						}

						// A row that reaches five values is stored and a new empty item is
						// started. If no further record comes, hasOver stays false and the empty
						// item is not added.
						if (yi.Result.Count == GUANGDONG_ROW_COUNT) {
							yuanItems.Add(yi);
							yi = new GuangDongYuanProjectItem {
								Name = yp.Name,
								Number = yp.Number,
								Result = new List<string>(),
								ShowImage = new List<bool>(),
								SGYJGDString = SGYJGDString,
								YSGDString = YSGDString,
							};
						} else {
							hasOver = true;
						}
					}
					// Adds the last partly filled row. The count check keeps an empty item out.
					if (hasOver) {
						if (yi.Result.Count != 0) {
							yuanItems.Add(yi);
						}
					}
				}
				return BuildYunForGuangDong(yuanName, cell, yuanItems, yuanCellContent, projectInfoName, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);
			}

			// Fujian and the following branches flatten records the same way, one row per record,
			// and differ only in the builder they call.
			if (yuanName == YUAN_NAME_FUJIAN) {
				var commonProjectItems = new List<CommonYuanProjectItem>();
				foreach (var project in yuanProjects) {
					foreach (var record in project.Records) {
						commonProjectItems.Add(new CommonYuanProjectItem {
							Name = project.Name,
							Number = project.Number,
							Part = record.Part,
							Result = record.Result,
							ShowImage = record.ShowImage,
						});
					}
				}

				return BuildYunForFuJian(yuanName, cell, commonProjectItems, yuanCellContent, projectInfoName, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);
			}

			// 内蒙用福建的表页计算
			if (yuanName == YUAN_NAME_NEIMENGGU) {
				var commonProjectItems = new List<CommonYuanProjectItem>();
				foreach (var project in yuanProjects) {
					foreach (var record in project.Records) {
						commonProjectItems.Add(new CommonYuanProjectItem {
							Name = project.Name,
							Number = project.Number,
							Part = record.Part,
							Result = record.Result,
							ShowImage = record.ShowImage,
						});
					}
				}
				return BuildYunForFuJian(yuanName, cell, commonProjectItems, yuanCellContent, projectInfoName, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);
			}

			// Gansu gets its own builder because its batch number is formatted with dashes.
			if (yuanName == YUAN_NAME_GANSU) {
				var commonProjectItems = new List<CommonYuanProjectItem>();
				foreach (var project in yuanProjects) {
					foreach (var record in project.Records) {
						commonProjectItems.Add(new CommonYuanProjectItem {
							Name = project.Name,
							Number = project.Number,
							Part = record.Part,
							Result = record.Result,
							ShowImage = record.ShowImage,
						});
					}
				}
				return BuildYunForGanSu(yuanName, cell, commonProjectItems, yuanCellContent, projectInfoName, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);

			}

			// Every name not matched above, including the Guobiao, Xinjiang, Hubei and Guangxi
			// names, reaches the common builder.
			var commonItems = new List<CommonYuanProjectItem>();
			// 广西需要添加一个前缀
			if (yuanName == YUAN_NAME_GUANGXI) {
				// The number delegate is called now and wrapped in a new one that prepends "桂建质".
				// The original delegate therefore runs even if the template has no number
				// variable.
				if (getProjectInfoFbfxNumber != null) {
					string originalFbfxNumber = getProjectInfoFbfxNumber();
					getProjectInfoFbfxNumber = () => {
						return "桂建质" + originalFbfxNumber;
					};
				}
			}
			// One row per record in project order, which lets BuildYunForCommon detect repeated
			// projects by comparing a row with the one before it.
			foreach (var project in yuanProjects) {
				foreach (var record in project.Records) {
					commonItems.Add(new CommonYuanProjectItem {
						Name = project.Name,
						Number = project.Number,
						Part = record.Part,
						Result = record.Result,
						ShowImage = record.ShowImage,
					});
				}
			}
			// BuildYunForCommon reloads the template into the cell, so no Jian cell can be read
			// after this call.
			return BuildYunForCommon(yuanName, cell, commonItems, yuanCellContent, projectInfoName, projectInfoSortNo, getProjectInfoFbfxName, getProjectInfoFbfxNumber, getProjectInfoFbfxBuZiName, autoFillRandom);
		}

		/// <summary>
		/// Scans cells in the order GetCellPositions yields them. The first cell whose text exactly
		/// equals keyWord, without trimming, decides; the text of its right neighbour is returned,
		/// or an empty string when no cell matches.
		/// </summary>
		private string GetGuangDongNextCellInfo(AxCell cell, string keyWord) {
			var result = string.Empty;
			var positions = CellUtils.GetCellPositions(cell);
			foreach (var position in positions) {
				if (CellUtils.GetCellString(cell, position) == keyWord) {
					result = CellUtils.GetCellString(cell, CellUtils.GetNextPosition(cell, position, CellUtils.NextPositionDirection.Right));
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the result cell for a project as the crossing of two lines. The row comes from the
		/// first cell whose trimmed text equals the project name. The column comes from the first
		/// "检查记录" cell whose right neighbour contains "检查结果" once whitespace and line breaks are
		/// removed. A failed search leaves that coordinate at 0.
		/// </summary>
		private string GetGuangDongResult(AxCell cell, string keyWord) {
			var positions = CellUtils.GetCellPositions(cell);
			int col = 0;
			int row = 0;
			int sheet = 0;
			// Only the first matching name counts, so two projects with the same name read the
			// same row.
			foreach (var position in positions) {
				if (CellUtils.GetCellString(cell, position).Trim() == keyWord) {
					row = position.Row;
					sheet = position.Sheet;
					break;
				}
			}
			// The header check on the right neighbour tells apart a "检查记录" cell that starts the
			// result column from other cells with the same text.
			foreach (var position in positions) {
				if (CellUtils.GetCellString(cell, position).Trim() == "检查记录") {
					var nextText = CellUtils.GetCellString(cell, CellUtils.GetNextPosition(cell, position, CellUtils.NextPositionDirection.Right));
					if (nextText.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "").Contains("检查结果")) {
						col = position.Col;
						break;
					}
				}
			}
			// The result is read from the Jian content still in the cell, so this must run before
			// the Guangdong template is loaded.
			return CellUtils.GetCellString(cell, new CellPosition {
				Col = col,
				Row = row,
				Sheet = sheet,
			});
		}

		/// <summary>
		/// Generator output for one project: Records in output order, plus the random bounds that
		/// the Guangdong path turns into a range suffix on the name.
		/// </summary>
		private class YuanProject {
			public bool IsPrimary { get; set; }

			public string Number { get; set; }

			public string Name { get; set; }
			public double? RandomStartValue { get; set; }
			public double? RandomEndValue { get; set; }
			public double? RandomMinValue { get; set; }
			public double? RandomMaxValue { get; set; }

			public List<YuanProjectRecord> Records { get; set; }
		}

		/// <summary>
		/// One sample. Part is the axis or part text, Result is a number or text, and ShowImage
		/// asks the builder to mark the cell with an image.
		/// </summary>
		private class YuanProjectRecord {
			public string Part { get; set; }
			public string Result { get; set; }
			public bool ShowImage { get; set; }
		}

		/// <summary>
		/// Counts and settings for one V2/V1 or V3 project, gathered before results are generated.
		/// CheckAmount and PassAmount may be fractional or null.
		/// </summary>
		private class YuanProjectItem {
			public bool IsPrimaryProject { get; set; }
			public string Name { get; set; }
			public string Number { get; set; }
			public bool IsFull { get; set; }
			public double? CheckAmount { get; set; }
			public double? PassAmount { get; set; }
			public double? RandomStartValue { get; set; }
			public double? RandomEndValue { get; set; }
			public double? RandomMinValue { get; set; }
			public double? RandomMaxValue { get; set; }
			public List<string> PassTextList { get; set; }
			public List<string> NoPassTextList { get; set; }
			public List<string> RelationCapacities { get; set; }
		}


		/// <summary>
		/// One output row for the row-per-record builders; consecutive rows with the same Name and
		/// Number are treated as one project.
		/// </summary>
		private class CommonYuanProjectItem {
			public string Number { get; set; }
			public string Name { get; set; }
			public string Part { get; set; }
			public string Result { get; set; }
			public bool ShowImage { get; set; }
		}

		/// <summary>
		/// One Guangdong row. Result and ShowImage are parallel lists indexed together, holding at
		/// most five values or one text.
		/// </summary>
		private class GuangDongYuanProjectItem {
			public string Number { get; set; }
			public string Name { get; set; }
			public string Part { get; set; }
			public List<string> Result { get; set; }
			public List<bool> ShowImage { get; set; }
			public string YSGDString { get; set; }//验收规定
			public string SGYJGDString { get; set; }//施工依据规定
		}

		/// <summary>
		/// A general Ningbo project with all its records; the builder spreads them across blocks of
		/// the page.
		/// </summary>
		private class NingBoYuanProjectItem {
			public string Name { get; set; }
			public string Number { get; set; }
			public List<Item> Items { get; set; }

			public class Item {
				public string Part { get; set; }
				public string Result { get; set; }
				public bool ShowImage { get; set; }
			}
		}

		/// <summary>
		/// A primary Ningbo project reduced to one result cell.
		/// </summary>
		private class NingBoYuanPrimaryProjectItem {
			public string Name { get; set; }
			public string Number { get; set; }
			public string Result { get; set; }
		}

		/// <summary>
		/// One value cell within a Shanxi row.
		/// </summary>
		private class YuanShanXiRowRecord {
			public string Content { get; set; }
			public bool ShowImage { get; set; }
		}

		/// <summary>
		/// One Shanxi row holding up to ten values. ProjectIndex points back into the projects list
		/// to find sibling rows and the project's total record count.
		/// </summary>
		private class YuanShanXiRow {
			public int ProjectIndex { get; set; }
			public string Name { get; set; }

			public string Number { get; set; }

			public string Part { get; set; }

			public List<YuanShanXiRowRecord> Records { get; set; }
		}

		/// <summary>
		/// One V4 sample while it is being placed. Part is the capacity key, Axis the part name
		/// picked for it, and OrderIndex restores the order after shuffling.
		/// </summary>
		private class V4ProjectPartItem {
			public int OrderIndex { get; set; }
			public string Part { get; set; }
			public string Axis { get; set; }
			public string Result { get; set; }
			public bool Unqualified { get; set; }
		}

		/// <summary>
		/// 山西
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="projects"></param>
		/// <returns></returns>
		private byte[] BuildYuanForShanXi(AxCell cell, List<YuanProject> projects, byte[] yuanCellContent, string projectInfoName, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName,
			XFunc<string> getProjectInfoFbfxNumber, XFunc<string> getProjectInfoFbfxBuZiName, bool autoFillRandom) {
			// Reloads the Shanxi template, which replaces the Jian content still in the cell.
			CellUtils.SetContent(cell, yuanCellContent);
			var bianhaoAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "编号[]"));
			var projectNameAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目[]"));
			var partAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位[]"));
			var passValueAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录[]"));
			var allPages = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var currentPage = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var fubufengxiangmingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var bufen = CellUtils.GetCellPositionByCellVar(cell, "检验批部位[]");
			var bianhao = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var shijiancoyanrichoupixianzhishuliang = CellUtils.GetCellPositionByCellVar(cell, "验收日期[]");
			var fenbugongcheng = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fenxianggongchengmingcheng = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			// Rows per page equal the count of the 编号[] area. Every other area that exists must
			// match that count, and the value area is required.
			var rowCount = bianhaoAreaList.Count;

			// 一个区域中最多几格
			const int perRegionMaxAmount = 10;

			if (rowCount == 0
			 || (bianhaoAreaList.Count > 0 && bianhaoAreaList.Count != rowCount)
			 || (projectNameAreaList.Count > 0 && projectNameAreaList.Count != rowCount)
			 || (partAreaList.Count > 0 && partAreaList.Count != rowCount)
			 || (passValueAreaList.Count > 0 && passValueAreaList.Count != rowCount)
			) {
				throw new BizException("该表页区域变量设置错误");
			}
			// The value area is required because rows are placed by its cells and the "合格" column
			// is anchored on its first cell.
			if (passValueAreaList.Count == 0) {
				throw new BizException("该表页区域变量设置错误2");
			}
			// No projects returns the template bytes as they are, before any sheet is deleted or
			// any area cleared.
			if (projects.Count == 0) {
				return yuanCellContent;
			}

			// Expands projects into page rows. A single-record project fills one row with one
			// value, while longer projects are cut into rows of at most ten values.
			var prevRecords = new List<YuanShanXiRow>();

			var projectIndex = -1;
			foreach (var project in projects) {
				projectIndex++;
				if (project.Records == null || project.Records.Count == 0) {
					throw new InvalidOperationException("project.Records must not empty");
				}

				// A one-record project keeps a single unmerged value cell, which the fill step
				// later overwrites with "符合要求".
				if (project.Records.Count == 1) {
					var row = new YuanShanXiRow {
						ProjectIndex = projectIndex,
						Name = project.Name,
						Number = project.Number,
						Part = project.Records[0].Part,
						Records = new List<YuanShanXiRowRecord> {
							new YuanShanXiRowRecord {
								Content = project.Records[0].Result,
								ShowImage = project.Records[0].ShowImage,
							},
						},
					};
					prevRecords.Add(row);
				} else {
					// Row count is the ceiling of records over ten. Example: 23 records give 3
					// rows holding 10, 10 and 3 values, each row taking the part of its first
					// record.
					var rowCount1 = (project.Records.Count - 1) / perRegionMaxAmount + 1;
					for (int recordRowIndex = 0; recordRowIndex < rowCount1; recordRowIndex++) {
						var row = new YuanShanXiRow {
							Name = project.Name,
							Number = project.Number,
							ProjectIndex = projectIndex,
							Part = project.Records[recordRowIndex * perRegionMaxAmount].Part,
							Records = new List<YuanShanXiRowRecord>(),
						};
						for (int j = recordRowIndex * perRegionMaxAmount; j < Math.Min(project.Records.Count, (recordRowIndex + 1) * perRegionMaxAmount); j++) {
							row.Records.Add(new YuanShanXiRowRecord {
								Content = project.Records[j].Result,
								ShowImage = project.Records[j].ShowImage,
							});
						}
						prevRecords.Add(row);
					}
				}
			}

			// Pages are the ceiling of rows over rows per page. Example: 25 rows at 12 per page
			// need 3 sheets.
			var groupAmount = (prevRecords.Count + rowCount - 1) / rowCount;//预计占用的表页数量

			#region 容错处理
			// Deletes extra sheets from the highest index down so the indexes still to be deleted
			// stay valid. The areas are then blanked on sheet 0 so copies start empty.
			for (int i = cell.GetTotalSheets() - 1; i >= 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}
			// 清空所有数据区域和变量
			var areas = new [] {
				"编号[]",
				"验收部位[]",
				"验收情况记录[]",
				"验收项目[]",
			};
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}
			#endregion
			// Every page is a copy of sheet 0 and is labelled with its one-based number.
			cell.SetSheetLabel(0, "第1页");
			if (groupAmount > 1) {
				for (int sheet = 1; sheet < groupAmount; sheet++) {
					NyCellUtils.CopySheet(cell, 0, sheet);
					cell.SetSheetLabel(sheet, $"第{sheet + 1}页");
				}
			}
			// Maps a project index to a sheet and then to the template rows it used there. It
			// drives the per-project "合格" merge after the rows are written.
			var dictionary = new Dictionary<int, Dictionary<int, List<int>>>();

			for (int i = 0; i < prevRecords.Count; i++) {
				var row = prevRecords[i];
				// Rows fill pages in order. Example: 12 rows per page puts row 25 on sheet 2 in
				// slot 1.
				var sheet = i / rowCount;
				var row2 = i % rowCount;
				var targetSheet2 = sheet;


				if (!dictionary.ContainsKey(row.ProjectIndex)) {
					dictionary.Add(row.ProjectIndex, new Dictionary<int, List<int>>());
				}
				if (!dictionary[row.ProjectIndex].ContainsKey(targetSheet2)) {
					dictionary[row.ProjectIndex].Add(targetSheet2, new List<int>());
				}

				var targetSheet = sheet;

				// Stores the template row number of this slot, skipping duplicates, so the merge
				// later spans the first and last rows used.
				var row1 = passValueAreaList[row2].Row;
				if (!dictionary[row.ProjectIndex][targetSheet2].Contains(row1)) {
					dictionary[row.ProjectIndex][targetSheet2].Add(row1);
				}

				var xh1 = row.Number;
				var ysxm1 = row.Name;

				// A row continuing the project of the row above on the same page blanks its number
				// and shows "同上" as its name. The first row of each page always repeats the full
				// number and name.
				if (i > 0) {
					if (i % rowCount != 0) {
						var xh2 = rowCount * sheet + row2 - 1;
						var row2_1 = prevRecords[xh2];
						if (row.ProjectIndex == row2_1.ProjectIndex) {
							xh1 = "";
							ysxm1 = "同上";
						}
					}
				}

				// The position objects from the template are reused with only Sheet changed, so
				// each write targets the copy of that row on the right page.
				if (bianhaoAreaList.Count > 0) {
					var a2 = bianhaoAreaList[row2];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, xh1);
				}
				if (projectNameAreaList.Count > 0) {
					var a2 = projectNameAreaList[row2];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, ysxm1);
				}
				if (partAreaList.Count > 0) {
					var a2 = partAreaList[row2];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, row.Part);
				}
				var passValueCellPosition = passValueAreaList[row2];
				passValueCellPosition.Sheet = targetSheet;
				// Projects with several records get their value cell unmerged into single columns.
				// When the next row continues the same project and this is not the page's last
				// slot, grid lines are drawn down each of those columns.
				var isMergedRows = projects[row.ProjectIndex].Records.Count > 1;
				if (isMergedRows) {
					cell.SetCurSheet(passValueCellPosition.Sheet);
					int startColumn = 0;
					int endColumn = 0;
					int startRow = 0;
					int endRow = 0;
					cell.GetMergeRange(passValueCellPosition.Col, passValueCellPosition.Row, ref startColumn, ref startRow, ref endColumn, ref endRow);
					cell.UnmergeCells(startColumn, startRow, endColumn, endRow);
					if (i < prevRecords.Count - 1) {
						var rtest = prevRecords[i + 1];
						var testProjectIndex = rtest.ProjectIndex;
						if (testProjectIndex == row.ProjectIndex) {
							if (row2 < rowCount - 1) {
								for (int j = startColumn; j <= endColumn; j++) {
									cell.DrawGridLine(j, startRow, j, endRow, 5, 0, -1);
								}
							}
						}
					}
				}

				// When autoFillRandom is off, value cells are blanked. Otherwise a one-record
				// project shows "符合要求" whatever its generated result, and longer projects write
				// each value into successive columns with an image on flagged ones.
				if (autoFillRandom) {
					if (!isMergedRows) {
						CellUtils.SetCellString(cell, passValueCellPosition, "符合要求");
					} else {
						for (int i1 = 0; i1 < Math.Min(perRegionMaxAmount, row.Records.Count); i1++) {
							var record = row.Records[i1];
							var cell2 = new CellPosition {
								Sheet = passValueCellPosition.Sheet,
								Row = passValueCellPosition.Row,
								Col = passValueCellPosition.Col + i1,
							};
							CellUtils.SetCellString(cell, cell2, record.Content);
							if (record.ShowImage) {
								cell.SetCellImage(cell2.Col, cell2.Row, cell2.Sheet, 0, 2, 2, 2);
							}
						}
					}
				} else {
					CellUtils.SetCellString(cell, passValueCellPosition, "");
				}
			}

			// For each project on each sheet, merges a block five columns wide that starts ten
			// columns right of the first value column and spans the first to last rows used, then
			// writes "合格" into it.
			foreach (var projectKeyValue in dictionary) {
				foreach (var sheetKeyValue in projectKeyValue.Value) {
					var col = passValueAreaList[0].Col + 10;
					var col1 = col + 5 - 1;
					var row = sheetKeyValue.Value.FirstOrDefault();
					var row1 = sheetKeyValue.Value.LastOrDefault();
					cell.SetCurSheet(sheetKeyValue.Key);
					cell.MergeCells(col, row, col1, row1);
					CellUtils.SetCellString(cell, new CellPosition {
						Sheet = sheetKeyValue.Key,
						Col = col,
						Row = row
					}, "合格");
				}
			}

			// The header values below are written to the same cell on every sheet, so each page
			// carries the full header.
			if (currentPage != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = currentPage.Col,
						Row = currentPage.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (allPages != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = allPages.Col,
						Row = allPages.Row,
						Sheet = sheet,
					}, groupAmount.ToString());
				}
			}
			// The delegates are called with ?., so a null name or number delegate only drops that
			// part of the text.
			if (fubufengxiangmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fubufengxiangmingcheng.Col,
						Row = fubufengxiangmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bufen != null) {
				var text = projectInfoName;
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bufen.Col,
						Row = bufen.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bianhao != null) {
				// Shanxi pads the sort number to two digits, while the other builders use three.
				// Example: number "0102" and sort 7 give "010207".
				var text = $"{getProjectInfoFbfxNumber?.Invoke()}{projectInfoSortNo.ToString("D2")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bianhao.Col,
						Row = bianhao.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenbugongcheng != null) {
				// This delegate is called without a null check, so it must be provided whenever
				// the template has this variable.
				var text = getProjectInfoFbfxBuZiName.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenbugongcheng.Col,
						Row = fenbugongcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenxianggongchengmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenxianggongchengmingcheng.Col,
						Row = fenxianggongchengmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// Returns the whole multi-sheet content of the cell; the cell keeps that content
			// afterwards.
			return CellUtils.GetContent(cell);
		}

		/// <summary>
		/// Fills a Ningbo template that has two sections. The primary section has one row per
		/// primary project. The general section has six blocks per page, and each block holds a
		/// number, a name and a column of part and value rows for one project.
		/// </summary>
		private byte[] BuildYunForNingBo(AxCell cell, List<NingBoYuanProjectItem> commonProjectItems, List<NingBoYuanPrimaryProjectItem> primaryProjectItems, byte[] yuanCellContent, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName,
			XFunc<string> getProjectInfoFbfxNumber, XFunc<string> getProjectInfoFbfxBuZiName, bool autoFillRandom) {
			// Reloads the Ningbo template, which replaces the Jian content still in the cell.
			CellUtils.SetContent(cell, yuanCellContent);
			var conditionNumberAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收规范条文编号1[]"));
			var conditionNameAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目1[]"));
			var partValueAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "检查部位及验收情况[]"));

			var conditionNumberAreaList2 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收规范条文编号2[]"));
			var conditionNameAreaList2 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目2[]"));
			var partAreaList1 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位1[]"));
			var partAreaList2 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位2[]"));
			var partAreaList3 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位3[]"));
			var partAreaList4 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位4[]"));
			var partAreaList5 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位5[]"));
			var partAreaList6 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位6[]"));
			var passValueAreaList1 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录1[]"));
			var passValueAreaList2 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录2[]"));
			var passValueAreaList3 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录3[]"));
			var passValueAreaList4 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录4[]"));
			var passValueAreaList5 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录5[]"));
			var passValueAreaList6 = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录6[]"));

			var allPages = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var currentPage = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var fubufengxiangmingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var bianhao = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var fenbugongcheng = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fenxianggongchengmingcheng = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			// Primary rows per page come from the primary number area, and the name and value
			// areas must match it.
			var rowCount1 = conditionNumberAreaList.Count;

			if (rowCount1 == 0) {
				throw new BizException("主控项目区域设置错误");
			}
			if (conditionNumberAreaList.Count != rowCount1) {
				throw new BizException("主控项目条文编号区域设置错误");
			}
			if (conditionNameAreaList.Count != rowCount1) {
				throw new BizException("主控项目验收项目区域设置错误");
			}
			if (partValueAreaList.Count != rowCount1) {
				throw new BizException("主控项目检查部位及质量情况区域设置错误");
			}

			// The general section must offer exactly NING_BO_YUAN_PER_PAGE_AREA_AMOUNT number and
			// name cells, one per block.
			if (conditionNumberAreaList2.Count != NING_BO_YUAN_PER_PAGE_AREA_AMOUNT) {
				throw new BizException("条文编号区域设置错误");
			}
			if (conditionNameAreaList2.Count != NING_BO_YUAN_PER_PAGE_AREA_AMOUNT) {
				throw new BizException("验收项目区域设置错误");
			}

			// Rows per block come from the first part area; all six part areas and all six value
			// areas must have that count.
			var rowCount2 = partAreaList1.Count;

			if (rowCount2 == 0) {
				throw new BizException("测量部位/测量数据区域设置错误");
			}

			var partValueAreas = new List<CellPosition>[] {
				partAreaList1,
				partAreaList2,
				partAreaList3,
				partAreaList4,
				partAreaList5,
				partAreaList6,
			};

			var passValueAreas = new List<CellPosition>[] {
				passValueAreaList1,
				passValueAreaList2,
				passValueAreaList3,
				passValueAreaList4,
				passValueAreaList5,
				passValueAreaList6,
			};

			foreach (var partValues in partValueAreas) {
				if (partValues.Count != rowCount2) {
					throw new BizException("测量部位区域设置错误");
				}
			}

			foreach (var passValues in passValueAreas) {
				if (passValues.Count != rowCount2) {
					throw new BizException("测量数据区域设置错误");
				}
			}

			// 一般项目
			var commonProjectCount = 0;
			// Counts the blocks the general projects need, at one block per rowCount2 records.
			// Example: 13 records with 5 rows per block take 3 blocks. A project with no records
			// throws.
			foreach (var p in commonProjectItems) {
				var itemCount = p.Items.Count;
				if (itemCount == 0) {
					throw new InvalidOperationException();
				}
				// 每个项目的页数
				var pageAmount = (itemCount + rowCount2 - 1) / rowCount2;
				commonProjectCount += pageAmount;
			}

			// General pages are the ceiling of blocks over six. The page count is whichever of
			// general and primary pages is larger, so one section can leave the later pages of the
			// other empty.
			var commonPages = (commonProjectCount + NING_BO_YUAN_PER_PAGE_AREA_AMOUNT - 1) / NING_BO_YUAN_PER_PAGE_AREA_AMOUNT;
			var primaryPages = (primaryProjectItems.Count + rowCount1 - 1) / rowCount1;
			var groupAmount = Math.Max(commonPages, primaryPages);

			// Drops extra sheets from the highest index down before copying fresh pages from sheet
			// 0.
			for (int i = cell.GetTotalSheets() - 1; i >= 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}

			// Only the general-section areas are blanked. The primary areas keep their template
			// text on pages that are not written.
			var areas = new [] {
				"验收规范条文编号2[]",
				"验收项目2[]",
				"验收部位1[]",
				"验收情况记录1[]",
				"验收部位2[]",
				"验收情况记录2[]",
				"验收部位3[]",
				"验收情况记录3[]",
				"验收部位4[]",
				"验收情况记录4[]",
				"验收部位5[]",
				"验收情况记录5[]",
				"验收部位6[]",
				"验收情况记录6[]",
			};
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}

			// Copies sheet 0 once for each extra page and labels every page with its one-based
			// number.
			cell.SetSheetLabel(0, "第1页");
			if (groupAmount > 1) {
				for (int sheet = 1; sheet < groupAmount; sheet++) {
					NyCellUtils.CopySheet(cell, 0, sheet);
					cell.SetSheetLabel(sheet, $"第{sheet + 1}页");
				}
			}

			#region 主控项目计算
			// Primary project i goes to sheet i / rowCount1 and to slot i % rowCount1.
			for (int i = 0; i < primaryProjectItems.Count; ++i) {
				var p = primaryProjectItems[i];

				var pageIndex = i / rowCount1;
				var rowIndex = i % rowCount1;
				var sheet = pageIndex;

				if (conditionNumberAreaList.Count > 0) {
					var a1 = conditionNumberAreaList[rowIndex];
					a1.Sheet = sheet;
					CellUtils.SetCellString(cell, a1, p.Number);
				}
				if (conditionNameAreaList.Count > 0) {
					var a1 = conditionNameAreaList[rowIndex];
					a1.Sheet = sheet;
					CellUtils.SetCellString(cell, a1, p.Name);
				}
				if (partValueAreaList.Count > 0) {
					var a1 = partValueAreaList[rowIndex];
					a1.Sheet = sheet;
					// An empty primary result shows "符合要求"; with autoFillRandom off the cell is
					// blanked.
					if (autoFillRandom) {
						if (string.IsNullOrEmpty(p.Result)) {
							CellUtils.SetCellString(cell, a1, "符合要求");
						} else {
							CellUtils.SetCellString(cell, a1, p.Result);
						}
					} else {
						CellUtils.SetCellString(cell, a1, "");
					}
				}
			}
			#endregion

			#region 一般项目计算

			// Counts the blocks used by earlier general projects; each project starts on a fresh
			// block.
			var primaryProjectItemAmount = 0;
			for (int groupIndex = 0; groupIndex < commonProjectItems.Count; groupIndex++) {
				var project = commonProjectItems[groupIndex];
				var itemCount = project.Items.Count;
				if (itemCount == 0) {
					throw new InvalidOperationException();
				}

				// 每个项目的页数
				var pageAmount = (itemCount + rowCount2 - 1) / rowCount2;
				// Each item lands in block (used + j / rowCount2), on sheet block / 6, at slot
				// block % 6 and row j % rowCount2. Example: 5 blocks used, 4 rows per block and j
				// = 6 give block 6, so sheet 1, slot 0, row 2.
				for (int j = 0; j < project.Items.Count; j++) {
					var pageIndex = j / rowCount2;
					var pageIndex2 = primaryProjectItemAmount + pageIndex;
					var pageIndex3 = pageIndex2 / NING_BO_YUAN_PER_PAGE_AREA_AMOUNT;
					var pageIndex4 = pageIndex2 % NING_BO_YUAN_PER_PAGE_AREA_AMOUNT;
					var rowIndex1 = j % rowCount2;
					var item = project.Items[j];

					// The block's number and name are rewritten for every item in it with the same
					// values, so a project spanning several blocks is labelled in each of them.
					if (conditionNumberAreaList2.Count > 0) {
						var a1 = conditionNumberAreaList2[pageIndex4];
						a1.Sheet = pageIndex3;
						CellUtils.SetCellString(cell, a1, project.Number);
					}
					if (conditionNameAreaList2.Count > 0) {
						var a1 = conditionNameAreaList2[pageIndex4];
						a1.Sheet = pageIndex3;
						CellUtils.SetCellString(cell, a1, project.Name);
					}

					var a2 = partValueAreas[pageIndex4][rowIndex1];
					a2.Sheet = pageIndex3;
					CellUtils.SetCellString(cell, a2, item.Part);
					var a3 = passValueAreas[pageIndex4][rowIndex1];
					a3.Sheet = pageIndex3;
					// The image is set or cleared for every value cell, so copied pages do not
					// carry stray images. An empty result shows "符合要求".
					if (autoFillRandom) {
						if (string.IsNullOrEmpty(item.Result)) {
							CellUtils.SetCellString(cell, a3, "符合要求");
						} else {
							CellUtils.SetCellString(cell, a3, item.Result);
						}
						if (item.ShowImage) {
							cell.SetCellImage(a3.Col, a3.Row, a3.Sheet, 0, 2, 2, 2);
						} else {
							cell.SetCellImage(a3.Col, a3.Row, a3.Sheet, -1, 2, 2, 2);
						}
					} else {
						CellUtils.SetCellString(cell, a3, "");
						cell.SetCellImage(a3.Col, a3.Row, a3.Sheet, -1, 2, 2, 2);
					}
				}
				// Advances by the blocks this project needed, computed as in the counting pass
				// above so placement matches the page count.
				primaryProjectItemAmount += pageAmount;
			}
			#endregion

			#region 整数变量赋值
			if (currentPage != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = currentPage.Col,
						Row = currentPage.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (allPages != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = allPages.Col,
						Row = allPages.Row,
						Sheet = sheet,
					}, groupAmount.ToString());
				}
			}
			if (fubufengxiangmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fubufengxiangmingcheng.Col,
						Row = fubufengxiangmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bianhao != null) {
				// Ningbo calls the number delegate without ?., so it must be non-null when the
				// template has this variable; the sort number is padded to three digits.
				var text = $"{getProjectInfoFbfxNumber()}{projectInfoSortNo.ToString("D3")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bianhao.Col,
						Row = bianhao.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenbugongcheng != null) {
				var text = getProjectInfoFbfxBuZiName.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenbugongcheng.Col,
						Row = fenbugongcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenxianggongchengmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenxianggongchengmingcheng.Col,
						Row = fenxianggongchengmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			#endregion

			// Returns the content of every page built in the cell.
			return CellUtils.GetContent(cell);
		}
		/// <summary>
		/// Fills a Shandong template with one row per record. The 编号 column gets a running count of
		/// projects, and continuation rows on the same page show "同上" as the item name.
		/// </summary>
		private byte[] BuildYunForShanDong(string yuanName, AxCell cell, List<CommonYuanProjectItem> yuanItems, byte[] yuanCellContent, string projectInfoName, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName,
			XFunc<string> getProjectInfoFbfxNumber,
			XFunc<string> getProjectInfoFbfxBuZiName,
			bool autoFillRandom
			) {
			// Reloads the Shandong template, which replaces the Jian content still in the cell.
			CellUtils.SetContent(cell, yuanCellContent);
			var bianhaoAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "编号[]"));
			var projectNameAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目[]"));
			var partAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位[]"));
			var passValueAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录[]"));
			var allPages = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var currentPage = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var fubufengxiangmingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var mulumingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批目录名称[]");
			var bufen = CellUtils.GetCellPositionByCellVar(cell, "检验批部位[]");
			var bianhao = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var fenbugongcheng = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fenxianggongchengmingcheng = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			// Rows per page come from the 编号[] area, or from the 验收项目[] area when the template has
			// no 编号 area.
			var commonRowCount = bianhaoAreaList.Count;
			if (commonRowCount == 0) {
				commonRowCount = projectNameAreaList.Count;
			}
			// Pages are the ceiling of rows over rows per page. Example: 23 rows at 10 per page
			// need 3 pages.
			var groupAmount = (yuanItems.Count + commonRowCount - 1) / commonRowCount;
			var startSheet = 0;

			// Any area present must have exactly the row count per page, otherwise the template is
			// rejected.
			if (commonRowCount == 0
			 || (bianhaoAreaList.Count > 0 && bianhaoAreaList.Count != commonRowCount)
			 || (projectNameAreaList.Count > 0 && projectNameAreaList.Count != commonRowCount)
			 || (partAreaList.Count > 0 && partAreaList.Count != commonRowCount)
			 || (passValueAreaList.Count > 0 && passValueAreaList.Count != commonRowCount)
			) {
				throw new BizException("该表页区域变量设置错误");
			}
			// Removes extra sheets from the highest index down, blanks the areas on sheet 0, and
			// then copies it once for each extra page.
			for (int i = cell.GetTotalSheets() - 1; i >= startSheet + 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}
			var areas = new [] {
				"编号[]",
				"验收部位[]",
				"验收情况记录[]",
				"验收项目[]",
			};
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}
			cell.SetSheetLabel(startSheet, "第1页");
			if (groupAmount > 1) {
				for (int sheet = 1; sheet < groupAmount; sheet++) {
					NyCellUtils.CopySheet(cell, startSheet, startSheet + sheet);
					cell.SetSheetLabel(startSheet + sheet, $"第{sheet + 1}页");
				}
			}
			// A running count written in the 编号 column at the first row of each project. Example:
			// rows of projects A, A, B get "1", blank and "2", whatever the projects' own numbers
			// are.
			var preSerialNumberAmount = 0;
			for (int i = 0; i < yuanItems.Count; i++) {
				var yuanItem = yuanItems[i];
				var sheet = i / commonRowCount;
				var commonRowIndex = i % commonRowCount;

				var targetSheet = startSheet + sheet;

				var serialNumber = yuanItem.Number;
				var yanshouxiangmu1 = yuanItem.Name;

				// A row continuing the previous row's project on the same page shows "同上" as its
				// name; the first row of a page always shows the full name.
				if (i > 0) {
					if (i % commonRowCount != 0) {
						var prevItem = yuanItems[i - 1];
						if (yuanItem.Name == prevItem.Name && yuanItem.Number == prevItem.Number) {
							serialNumber = "";
							yanshouxiangmu1 = "同上";
						}
					}
				}

				if (bianhaoAreaList.Count > 0) {
					// The count advances only when a row's name or number differs from the
					// previous row, regardless of page breaks, so numbering continues across
					// pages.
					bool isNeedPointout = false;
					if (i == 0) {
						isNeedPointout = true;
					}
					if (i > 0) {
						var prevItem = yuanItems[i - 1];
						if (yuanItem.Name != prevItem.Name || yuanItem.Number != prevItem.Number) {
							isNeedPointout = true;
						}
					}

					if (isNeedPointout) {
						preSerialNumberAmount++;
						var a2 = bianhaoAreaList[commonRowIndex];
						a2.Sheet = targetSheet;
						CellUtils.SetCellString(cell, a2, preSerialNumberAmount + "");
					}
				}
				if (projectNameAreaList.Count > 0) {
					var a2 = projectNameAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yanshouxiangmu1);
				}

				if (partAreaList.Count > 0) {
					var a2 = partAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yuanItem.Part);
				}
				if (passValueAreaList.Count > 0) {
					var a2 = passValueAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					// Shandong shows "合格" for empty results and replaces an exact "符合要求" with
					// "合格", changing the item itself. Images are set or cleared on every value
					// cell.
					if (autoFillRandom) {
						if (string.IsNullOrEmpty(yuanItem.Result)) {
							CellUtils.SetCellString(cell, a2, "合格");
						} else {
							if (yuanItem.Result == "符合要求") {
								yuanItem.Result = "合格";
							}
							CellUtils.SetCellString(cell, a2, yuanItem.Result);
						}
						if (yuanItem.ShowImage) {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, 0, 2, 2, 2);
						} else {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
						}
					} else {
						CellUtils.SetCellString(cell, a2, "");
						cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
					}
				}
			}

			if (currentPage != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = currentPage.Col,
						Row = currentPage.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (allPages != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = allPages.Col,
						Row = allPages.Row,
						Sheet = sheet,
					}, groupAmount.ToString());
				}
			}
			if (fubufengxiangmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fubufengxiangmingcheng.Col,
						Row = fubufengxiangmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// The list-name variable gets the sub-item name with no suffix, unlike the record-name
			// variable.
			if (mulumingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = mulumingcheng.Col,
						Row = mulumingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bufen != null) {
				var text = projectInfoName;
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bufen.Col,
						Row = bufen.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bianhao != null) {
				// The number is the delegate's text followed by the sort number padded to three
				// digits. Example: "0102" and 7 give "0102007".
				var text = $"{getProjectInfoFbfxNumber?.Invoke()}{projectInfoSortNo.ToString("D3")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bianhao.Col,
						Row = bianhao.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenbugongcheng != null) {
				var text = getProjectInfoFbfxBuZiName.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenbugongcheng.Col,
						Row = fenbugongcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenxianggongchengmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenxianggongchengmingcheng.Col,
						Row = fenxianggongchengmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// Returns the content of every page built in the cell.
			return CellUtils.GetContent(cell);
		}
		/// <summary>
		/// Generic row-per-record builder used for the Guobiao, Xinjiang, Hubei and Guangxi names
		/// and for any name without its own branch.
		/// </summary>
		private byte[] BuildYunForCommon(string yuanName, AxCell cell, List<CommonYuanProjectItem> yuanItems, byte[] yuanCellContent, string projectInfoName, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName,
			XFunc<string> getProjectInfoFbfxNumber,
			XFunc<string> getProjectInfoFbfxBuZiName,
			bool autoFillRandom
			) {
			// Reloads the template into the cell, replacing the Jian content.
			CellUtils.SetContent(cell, yuanCellContent);
			var bianhaoAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "编号[]"));
			var projectNameAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目[]"));
			var partAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位[]"));
			var passValueAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录[]"));
			var allPages = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var currentPage = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var fubufengxiangmingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var mulumingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批目录名称[]");
			var bufen = CellUtils.GetCellPositionByCellVar(cell, "检验批部位[]");
			var bianhao = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var fenbugongcheng = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fenxianggongchengmingcheng = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			// Rows per page are taken from the 编号 area or else the 验收项目 area, and every present
			// area must match that count.
			var commonRowCount = bianhaoAreaList.Count;
			if (commonRowCount == 0) {
				commonRowCount = projectNameAreaList.Count;
			}
			var groupAmount = (yuanItems.Count + commonRowCount - 1) / commonRowCount;
			var startSheet = 0;

			if (commonRowCount == 0
			 || (bianhaoAreaList.Count > 0 && bianhaoAreaList.Count != commonRowCount)
			 || (projectNameAreaList.Count > 0 && projectNameAreaList.Count != commonRowCount)
			 || (partAreaList.Count > 0 && partAreaList.Count != commonRowCount)
			 || (passValueAreaList.Count > 0 && passValueAreaList.Count != commonRowCount)
			) {
				throw new BizException("该表页区域变量设置错误");
			}
			for (int i = cell.GetTotalSheets() - 1; i >= startSheet + 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}
			var areas = new [] {
				"编号[]",
				"验收部位[]",
				"验收情况记录[]",
				"验收项目[]",
			};
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}
			cell.SetSheetLabel(startSheet, "第1页");
			if (groupAmount > 1) {
				for (int sheet = 1; sheet < groupAmount; sheet++) {
					NyCellUtils.CopySheet(cell, startSheet, startSheet + sheet);
					cell.SetSheetLabel(startSheet + sheet, $"第{sheet + 1}页");
				}
			}
			for (int i = 0; i < yuanItems.Count; i++) {
				var yuanItem = yuanItems[i];
				var sheet = i / commonRowCount;
				var commonRowIndex = i % commonRowCount;

				var targetSheet = startSheet + sheet;

				var serialNumber = yuanItem.Number;
				var yanshouxiangmu1 = yuanItem.Name;

				// Only these four names replace repeated rows with "同上" in both the number and
				// name columns. For other names every row repeats the full number and name. The
				// first row of each page is never replaced.
				if (yuanName == YUAN_NAME_GUANGXI || yuanName == YUAN_NAME_XINJIANG || yuanName == YUAN_NAME_HUBEI || yuanName == YUAN_NAME_GUOBIAO) {
					if (i > 0) {
						if (i % commonRowCount != 0) {
							var prevItem = yuanItems[i - 1];
							if (yuanItem.Name == prevItem.Name && yuanItem.Number == prevItem.Number) {
								serialNumber = "同上";
								yanshouxiangmu1 = "同上";
							}
						}
					}
				}

				if (bianhaoAreaList.Count > 0) {
					var a2 = bianhaoAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, serialNumber);
				}
				if (projectNameAreaList.Count > 0) {
					var a2 = projectNameAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yanshouxiangmu1);
				}

				if (partAreaList.Count > 0) {
					var a2 = partAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yuanItem.Part);
				}
				if (passValueAreaList.Count > 0) {
					var a2 = passValueAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					// Empty results show "符合要求". The image is set or cleared on every value cell;
					// with autoFillRandom off the cell is blanked and any image cleared.
					if (autoFillRandom) {
						if (string.IsNullOrEmpty(yuanItem.Result)) {
							CellUtils.SetCellString(cell, a2, "符合要求");
						} else {
							CellUtils.SetCellString(cell, a2, yuanItem.Result);
						}
						if (yuanItem.ShowImage) {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, 0, 2, 2, 2);
						} else {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
						}
					} else {
						CellUtils.SetCellString(cell, a2, "");
						cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
					}
				}
			}

			if (currentPage != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = currentPage.Col,
						Row = currentPage.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (allPages != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = allPages.Col,
						Row = allPages.Row,
						Sheet = sheet,
					}, groupAmount.ToString());
				}
			}
			if (fubufengxiangmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fubufengxiangmingcheng.Col,
						Row = fubufengxiangmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (mulumingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = mulumingcheng.Col,
						Row = mulumingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bufen != null) {
				var text = projectInfoName;
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bufen.Col,
						Row = bufen.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bianhao != null) {
				var text = $"{getProjectInfoFbfxNumber?.Invoke()}{projectInfoSortNo.ToString("D3")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bianhao.Col,
						Row = bianhao.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenbugongcheng != null) {
				var text = getProjectInfoFbfxBuZiName();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenbugongcheng.Col,
						Row = fenbugongcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenxianggongchengmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenxianggongchengmingcheng.Col,
						Row = fenxianggongchengmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// Returns the content of every page built in the cell.
			return CellUtils.GetContent(cell);
		}
		/// <summary>
		/// Row-per-record builder for the Fujian and Neimenggu names, with the same layout and
		/// header handling as BuildYunForCommon.
		/// </summary>
		private byte[] BuildYunForFuJian(string yuanName, AxCell cell, List<CommonYuanProjectItem> yuanItems, byte[] yuanCellContent, string projectInfoName, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName, XFunc<string> getProjectInfoFbfxNumber,
			XFunc<string> getProjectInfoFbfxBuZiName, bool autoFillRandom) {
			// Reloads the template into the cell, replacing the Jian content.
			CellUtils.SetContent(cell, yuanCellContent);
			var bianhaoAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "编号[]"));
			var projectNameAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目[]"));
			var partAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位[]"));
			var passValueAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录[]"));
			var allPages = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var currentPage = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var fubufengxiangmingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var mulumingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批目录名称[]");
			var bufen = CellUtils.GetCellPositionByCellVar(cell, "检验批部位[]");
			var bianhao = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var fenbugongcheng = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fenxianggongchengmingcheng = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			var commonRowCount = bianhaoAreaList.Count;
			if (commonRowCount == 0) {
				commonRowCount = projectNameAreaList.Count;
			}
			var groupAmount = (yuanItems.Count + commonRowCount - 1) / commonRowCount;
			var startSheet = 0;

			if (commonRowCount == 0
			 || (bianhaoAreaList.Count > 0 && bianhaoAreaList.Count != commonRowCount)
			 || (projectNameAreaList.Count > 0 && projectNameAreaList.Count != commonRowCount)
			 || (partAreaList.Count > 0 && partAreaList.Count != commonRowCount)
			 || (passValueAreaList.Count > 0 && passValueAreaList.Count != commonRowCount)
			) {
				throw new BizException("该表页区域变量设置错误");
			}
			for (int i = cell.GetTotalSheets() - 1; i >= startSheet + 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}
			var areas = new [] {
				"编号[]",
				"验收部位[]",
				"验收情况记录[]",
				"验收项目[]",
			};
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}
			cell.SetSheetLabel(startSheet, "第1页");
			if (groupAmount > 1) {
				for (int sheet = 1; sheet < groupAmount; sheet++) {
					NyCellUtils.CopySheet(cell, startSheet, startSheet + sheet);
					cell.SetSheetLabel(startSheet + sheet, $"第{sheet + 1}页");
				}
			}
			for (int i = 0; i < yuanItems.Count; i++) {
				var yuanItem = yuanItems[i];
				var sheet = i / commonRowCount;
				var commonRowIndex = i % commonRowCount;

				var targetSheet = startSheet + sheet;

				var serialNumber = yuanItem.Number;
				var yanshouxiangmu1 = yuanItem.Name;

				// Unlike the common builder, "同上" goes into both the number and name columns for
				// every name that reaches this method, except on the first row of a page.
				if (i > 0) {
					if (i % commonRowCount != 0) {
						var prevItem = yuanItems[i - 1];
						if (yuanItem.Name == prevItem.Name && yuanItem.Number == prevItem.Number) {
							serialNumber = "同上";
							yanshouxiangmu1 = "同上";
						}
					}
				}

				if (bianhaoAreaList.Count > 0) {
					var a2 = bianhaoAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, serialNumber);
				}
				if (projectNameAreaList.Count > 0) {
					var a2 = projectNameAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yanshouxiangmu1);
				}

				if (partAreaList.Count > 0) {
					var a2 = partAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yuanItem.Part);
				}
				if (passValueAreaList.Count > 0) {
					var a2 = passValueAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					// Empty results show "符合要求", and the image is set or cleared on each value
					// cell.
					if (autoFillRandom) {
						if (string.IsNullOrEmpty(yuanItem.Result)) {
							CellUtils.SetCellString(cell, a2, "符合要求");
						} else {
							CellUtils.SetCellString(cell, a2, yuanItem.Result);
						}
						if (yuanItem.ShowImage) {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, 0, 2, 2, 2);
						} else {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
						}
					} else {
						CellUtils.SetCellString(cell, a2, "");
						cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
					}
				}
			}

			if (currentPage != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = currentPage.Col,
						Row = currentPage.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (allPages != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = allPages.Col,
						Row = allPages.Row,
						Sheet = sheet,
					}, groupAmount.ToString());
				}
			}
			if (fubufengxiangmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fubufengxiangmingcheng.Col,
						Row = fubufengxiangmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (mulumingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = mulumingcheng.Col,
						Row = mulumingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bufen != null) {
				var text = projectInfoName;
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bufen.Col,
						Row = bufen.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bianhao != null) {
				var text = $"{getProjectInfoFbfxNumber?.Invoke()}{projectInfoSortNo.ToString("D3")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bianhao.Col,
						Row = bianhao.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenbugongcheng != null) {
				var text = getProjectInfoFbfxBuZiName();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenbugongcheng.Col,
						Row = fenbugongcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenxianggongchengmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenxianggongchengmingcheng.Col,
						Row = fenxianggongchengmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			return CellUtils.GetContent(cell);
		}

		/// <summary>
		/// Row-per-record builder for Gansu. It matches the Fujian layout except that repeated rows
		/// blank the number, and the batch number is split into dashed two-character groups.
		/// </summary>
		private byte[] BuildYunForGanSu(string yuanName, AxCell cell, List<CommonYuanProjectItem> yuanItems, byte[] yuanCellContent, string projectInfoName, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName, XFunc<string> getProjectInfoFbfxNumber,
			XFunc<string> getProjectInfoFbfxBuZiName, bool autoFillRandom) {
			// Reloads the template into the cell, replacing the Jian content.
			CellUtils.SetContent(cell, yuanCellContent);
			var bianhaoAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "编号[]"));
			var projectNameAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目[]"));
			var partAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位[]"));
			var passValueAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录[]"));
			var allPages = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var currentPage = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var fubufengxiangmingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var mulumingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批目录名称[]");
			var bufen = CellUtils.GetCellPositionByCellVar(cell, "检验批部位[]");
			var bianhao = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var fenbugongcheng = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fenxianggongchengmingcheng = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			var commonRowCount = bianhaoAreaList.Count;
			if (commonRowCount == 0) {
				commonRowCount = projectNameAreaList.Count;
			}
			var groupAmount = (yuanItems.Count + commonRowCount - 1) / commonRowCount;
			var startSheet = 0;

			if (commonRowCount == 0
			 || (bianhaoAreaList.Count > 0 && bianhaoAreaList.Count != commonRowCount)
			 || (projectNameAreaList.Count > 0 && projectNameAreaList.Count != commonRowCount)
			 || (partAreaList.Count > 0 && partAreaList.Count != commonRowCount)
			 || (passValueAreaList.Count > 0 && passValueAreaList.Count != commonRowCount)
			) {
				throw new BizException("该表页区域变量设置错误");
			}
			for (int i = cell.GetTotalSheets() - 1; i >= startSheet + 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}
			var areas = new [] {
				"编号[]",
				"验收部位[]",
				"验收情况记录[]",
				"验收项目[]",
			};
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}
			cell.SetSheetLabel(startSheet, "第1页");
			if (groupAmount > 1) {
				for (int sheet = 1; sheet < groupAmount; sheet++) {
					NyCellUtils.CopySheet(cell, startSheet, startSheet + sheet);
					cell.SetSheetLabel(startSheet + sheet, $"第{sheet + 1}页");
				}
			}
			for (int i = 0; i < yuanItems.Count; i++) {
				var yuanItem = yuanItems[i];
				var sheet = i / commonRowCount;
				var commonRowIndex = i % commonRowCount;

				var targetSheet = startSheet + sheet;

				var serialNumber = yuanItem.Number;
				var yanshouxiangmu1 = yuanItem.Name;

				// A continuation row on the same page shows an empty number and "同上" as its name.
				if (i > 0) {
					if (i % commonRowCount != 0) {
						var prevItem = yuanItems[i - 1];
						if (yuanItem.Name == prevItem.Name && yuanItem.Number == prevItem.Number) {
							serialNumber = "";
							yanshouxiangmu1 = "同上";
						}
					}
				}

				if (bianhaoAreaList.Count > 0) {
					var a2 = bianhaoAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, serialNumber);
				}
				if (projectNameAreaList.Count > 0) {
					var a2 = projectNameAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yanshouxiangmu1);
				}

				if (partAreaList.Count > 0) {
					var a2 = partAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yuanItem.Part);
				}
				if (passValueAreaList.Count > 0) {
					var a2 = passValueAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					if (autoFillRandom) {
						if (string.IsNullOrEmpty(yuanItem.Result)) {
							CellUtils.SetCellString(cell, a2, "符合要求");
						} else {
							CellUtils.SetCellString(cell, a2, yuanItem.Result);
						}
						if (yuanItem.ShowImage) {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, 0, 2, 2, 2);
						} else {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
						}
					} else {
						CellUtils.SetCellString(cell, a2, "");
						cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
					}
				}
			}

			if (currentPage != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = currentPage.Col,
						Row = currentPage.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (allPages != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = allPages.Col,
						Row = allPages.Row,
						Sheet = sheet,
					}, groupAmount.ToString());
				}
			}
			if (fubufengxiangmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fubufengxiangmingcheng.Col,
						Row = fubufengxiangmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (mulumingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = mulumingcheng.Col,
						Row = mulumingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bufen != null) {
				var text = projectInfoName;
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bufen.Col,
						Row = bufen.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// 甘肃的编号要在这基础上加横线，如:05-06-08-01-001
			if (bianhao != null) {
				// Cuts the number text into two-character groups. A null or empty number leaves
				// the prefix empty.
				var prefix = getProjectInfoFbfxNumber?.Invoke();
				string prefix2;
				if (prefix?.Length > 0) {
					var lst = new List<string>();
					// Steps by two from the start. Example: "0102" becomes "01" and "02", joined
					// as "01-02".
					for (int x = 0; x < prefix.Length; x += 2) {
						lst.Add(StringUtils.Substring(prefix, x, 2));
					}
					prefix2 = string.Join("-", lst.ToArray());
				} else {
					prefix2 = string.Empty;
				}
				// The sort number always follows a dash, so an empty prefix with sort 12 gives
				// "-012", and "0102" with sort 12 gives "01-02-012".
				var text = $"{prefix2}-{projectInfoSortNo.ToString("D3")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bianhao.Col,
						Row = bianhao.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenbugongcheng != null) {
				var text = getProjectInfoFbfxBuZiName();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenbugongcheng.Col,
						Row = fenbugongcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenxianggongchengmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenxianggongchengmingcheng.Col,
						Row = fenxianggongchengmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			return CellUtils.GetContent(cell);
		}

		/// <summary>
		/// Row-per-record builder with the same layout as the Fujian one: "同上" in both columns for
		/// continuation rows, and the plain number plus a three-digit sort number.
		/// </summary>
		private byte[] BuildYunForNeiMengGu(string yuanName, AxCell cell, List<CommonYuanProjectItem> yuanItems, byte[] yuanCellContent, string projectInfoName, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName, XFunc<string> getProjectInfoFbfxNumber,
			XFunc<string> getProjectInfoFbfxBuZiName, bool autoFillRandom) {
			// Reloads the template into the cell, replacing the Jian content.
			CellUtils.SetContent(cell, yuanCellContent);
			var bianhaoAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "编号[]"));
			var projectNameAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目[]"));
			var partAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位[]"));
			var passValueAreaList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录[]"));
			var allPages = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var currentPage = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var fubufengxiangmingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var mulumingcheng = CellUtils.GetCellPositionByCellVar(cell, "检验批目录名称[]");
			var bufen = CellUtils.GetCellPositionByCellVar(cell, "检验批部位[]");
			var bianhao = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var fenbugongcheng = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fenxianggongchengmingcheng = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			var commonRowCount = bianhaoAreaList.Count;
			if (commonRowCount == 0) {
				commonRowCount = projectNameAreaList.Count;
			}
			var groupAmount = (yuanItems.Count + commonRowCount - 1) / commonRowCount;
			var startSheet = 0;

			if (commonRowCount == 0
			 || (bianhaoAreaList.Count > 0 && bianhaoAreaList.Count != commonRowCount)
			 || (projectNameAreaList.Count > 0 && projectNameAreaList.Count != commonRowCount)
			 || (partAreaList.Count > 0 && partAreaList.Count != commonRowCount)
			 || (passValueAreaList.Count > 0 && passValueAreaList.Count != commonRowCount)
			) {
				throw new BizException("该表页区域变量设置错误");
			}
			for (int i = cell.GetTotalSheets() - 1; i >= startSheet + 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}
			var areas = new [] {
				"编号[]",
				"验收部位[]",
				"验收情况记录[]",
				"验收项目[]",
			};
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}
			cell.SetSheetLabel(startSheet, "第1页");
			if (groupAmount > 1) {
				for (int sheet = 1; sheet < groupAmount; sheet++) {
					NyCellUtils.CopySheet(cell, startSheet, startSheet + sheet);
					cell.SetSheetLabel(startSheet + sheet, $"第{sheet + 1}页");
				}
			}
			for (int i = 0; i < yuanItems.Count; i++) {
				var yuanItem = yuanItems[i];
				var sheet = i / commonRowCount;
				var commonRowIndex = i % commonRowCount;

				var targetSheet = startSheet + sheet;

				var serialNumber = yuanItem.Number;
				var yanshouxiangmu1 = yuanItem.Name;

				// Continuation rows on the same page show "同上" in both the number and name
				// columns.
				if (i > 0) {
					if (i % commonRowCount != 0) {
						var prevItem = yuanItems[i - 1];
						if (yuanItem.Name == prevItem.Name && yuanItem.Number == prevItem.Number) {
							serialNumber = "同上";
							yanshouxiangmu1 = "同上";
						}
					}
				}

				if (bianhaoAreaList.Count > 0) {
					var a2 = bianhaoAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, serialNumber);
				}
				if (projectNameAreaList.Count > 0) {
					var a2 = projectNameAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yanshouxiangmu1);
				}

				if (partAreaList.Count > 0) {
					var a2 = partAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yuanItem.Part);
				}
				if (passValueAreaList.Count > 0) {
					var a2 = passValueAreaList[commonRowIndex];
					a2.Sheet = targetSheet;
					if (autoFillRandom) {
						if (string.IsNullOrEmpty(yuanItem.Result)) {
							CellUtils.SetCellString(cell, a2, "符合要求");
						} else {
							CellUtils.SetCellString(cell, a2, yuanItem.Result);
						}
						if (yuanItem.ShowImage) {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, 0, 2, 2, 2);
						} else {
							cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
						}
					} else {
						CellUtils.SetCellString(cell, a2, "");
						cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
					}
				}
			}

			if (currentPage != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = currentPage.Col,
						Row = currentPage.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (allPages != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = allPages.Col,
						Row = allPages.Row,
						Sheet = sheet,
					}, groupAmount.ToString());
				}
			}
			if (fubufengxiangmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fubufengxiangmingcheng.Col,
						Row = fubufengxiangmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (mulumingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = mulumingcheng.Col,
						Row = mulumingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (bufen != null) {
				var text = projectInfoName;
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bufen.Col,
						Row = bufen.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// The number is the delegate's text followed by the sort number padded to three
			// digits.
			if (bianhao != null) {
				var text = $"{getProjectInfoFbfxNumber?.Invoke()}{projectInfoSortNo.ToString("D3")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = bianhao.Col,
						Row = bianhao.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenbugongcheng != null) {
				var text = getProjectInfoFbfxBuZiName();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenbugongcheng.Col,
						Row = fenbugongcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fenxianggongchengmingcheng != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fenxianggongchengmingcheng.Col,
						Row = fenxianggongchengmingcheng.Row,
						Sheet = sheet,
					}, text);
				}
			}
			return CellUtils.GetContent(cell);
		}

		/// <summary>
		/// 为广东定制
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="yuanItems"></param>
		/// <returns></returns>
		private byte[] BuildYunForGuangDong(string yuanName, AxCell cell, List<GuangDongYuanProjectItem> yuanItems, byte[] yuanCellContent, string projectInfoName, int projectInfoSortNo, XFunc<string> getProjectInfoFbfxName, XFunc<string> getProjectInfoFbfxNumber,
			XFunc<string> getProjectInfoFbfxBuZiName, bool autoFillRandom) {
			// Fills a Guangdong template where each row holds up to five values in split cells.
			// The row also carries the project number in its own column and the two rule texts
			// read earlier from the Jian form.
			CellUtils.SetContent(cell, yuanCellContent);
			// These three Guangdong-only areas are optional. When present they are indexed by the
			// same row slot as the 编号 area.
			var ysyjmc = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, GUANGDONG_AREA_YSYJMC));
			var ysgd = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, GUANGDONG_AREA_YSGD));
			var sgyjgd = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, GUANGDONG_AREA_SGYJGD));
			var szhshu = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "编号[]"));
			var ysxm = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收项目[]"));
			var ysbw = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收部位[]"));
			var jcqk = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "验收情况记录[]"));
			var zonggongye = CellUtils.GetCellPositionByCellVar(cell, "总共页[]");
			var dijiye = CellUtils.GetCellPositionByCellVar(cell, "第几页[]");
			var jianyanpilmc = CellUtils.GetCellPositionByCellVar(cell, "检验批名称[]");
			var jianyanpilmllmc = CellUtils.GetCellPositionByCellVar(cell, "检验批目录名称[]");
			var jianyanpilbw = CellUtils.GetCellPositionByCellVar(cell, "检验批部位[]");
			var jianyanpilbh = CellUtils.GetCellPositionByCellVar(cell, "检验批编号[]");
			var ysrq = CellUtils.GetCellPositionByCellVar(cell, "验收日期[]");
			var fbfxgcmc = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
			var fxgcmc = CellUtils.GetCellPositionByCellVar(cell, "分项工程名称[]");

			// Rows per page come from the 编号 area or else the 验收项目 area; every present shared area
			// must match that count.
			var rowCount = szhshu.Count;
			if (rowCount == 0) {
				rowCount = ysxm.Count;
			}
			var pageCount = (yuanItems.Count + rowCount - 1) / rowCount;
			var startSheet = 0;

			if (rowCount == 0
			 || (szhshu.Count > 0 && szhshu.Count != rowCount)
			 || (ysxm.Count > 0 && ysxm.Count != rowCount)
			 || (ysbw.Count > 0 && ysbw.Count != rowCount)
			 || (jcqk.Count > 0 && jcqk.Count != rowCount)
			) {
				throw new BizException("该表页区域变量设置错误");
			}

			#region 先删除本页面模板中所有其他区域
			for (int i = cell.GetTotalSheets() - 1; i >= startSheet + 1; --i) {
				NyCellUtils.DeleteSheet(cell, i);
			}

			// Only the shared areas are blanked before copying. The Guangdong-only areas keep
			// their template text on rows that are not written.
			var areas = new string[] { "编号[]", "验收部位[]", "验收情况记录[]", "验收项目[]" };
			foreach (var area in areas) {
				var positions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, area));
				foreach (var p in positions) {
					CellUtils.SetCellString(cell, p, string.Empty);
				}
			}
			#endregion

			cell.SetSheetLabel(startSheet, "第1页");
			if (pageCount > 1) {
				for (int sheet = 1; sheet < pageCount; sheet++) {
					NyCellUtils.CopySheet(cell, startSheet, startSheet + sheet);
					cell.SetSheetLabel(startSheet + sheet, $"第{sheet + 1}页");
				}
			}
			// Running project count for the 编号 column, advanced when a row's name or number
			// differs from the previous row.
			var serialNumberAmount = 0;
			for (int i = 0; i < yuanItems.Count; i++) {
				var yuanItem = yuanItems[i];
				var sheet = i / rowCount;
				var rowIndex = i % rowCount;

				var targetSheet = startSheet + sheet;

				var serialNumber = yuanItem.Number;
				var yanshouxiangmu1 = yuanItem.Name;
				var ysgdString = yuanItem.YSGDString;
				var sgyjgd1 = yuanItem.SGYJGDString;
				// A continuation row on the same page blanks the number and shows "同上" for the
				// name and both rule texts.
				if (i > 0) {
					if (i % rowCount != 0) {
						var prevItem = yuanItems[i - 1];
						if (yuanItem.Name == prevItem.Name && yuanItem.Number == prevItem.Number) {
							serialNumber = "";
							yanshouxiangmu1 = "同上";
							ysgdString = "同上";
							sgyjgd1 = "同上";
						}
					}
				}

				// Rows of projects A, A, B get 1, blank and 2; the count carries over page breaks.
				if (szhshu.Count > 0) {
					bool isNeedPointout = false;
					if (i == 0) {
						isNeedPointout = true;
					}
					if (i > 0) {
						var prevItem = yuanItems[i - 1];
						if (yuanItem.Name != prevItem.Name || yuanItem.Number != prevItem.Number) {
							isNeedPointout = true;
						}
					}

					if (isNeedPointout) {
						serialNumberAmount++;
						var a2 = szhshu[rowIndex];
						a2.Sheet = targetSheet;
						CellUtils.SetCellString(cell, a2, serialNumberAmount + "");
					}
				}
				if (ysxm.Count > 0) {
					var a2 = ysxm[rowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yanshouxiangmu1);
				}
				// The project's own number goes into the basis-name area, while the 编号 column
				// holds the running count.
				if (ysyjmc.Count > 0) {
					var a2 = ysyjmc[rowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, serialNumber);
				}
				if (sgyjgd.Count > 0) {
					var a2 = sgyjgd[rowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, sgyjgd1);
				}
				if (ysgd.Count > 0) {
					var a2 = ysgd[rowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, ysgdString);
				}
				if (ysbw.Count > 0) {
					var a2 = ysbw[rowIndex];
					a2.Sheet = targetSheet;
					CellUtils.SetCellString(cell, a2, yuanItem.Part);
				}
				if (jcqk.Count > 0) {
					var a2 = jcqk[rowIndex];
					a2.Sheet = targetSheet;
					// With autoFillRandom off the merged value cell is blanked and its image
					// cleared.
					if (autoFillRandom) {
						double num = 0;
						// Only the first result decides the layout, because a row holds either
						// numbers or a single text.
						if (double.TryParse(yuanItem.Result[0], out num)) {
							// Numeric rows unmerge the value cell and write one value per
							// resulting cell, stopping at the shorter of cells and values. Each
							// cell gets its own image state, and continuation rows get a grid line
							// on each cell.
							var a3s = CellUtils.UnMergeOneCellAndGetPosition(cell, a2);
							for (int j = 0; j < Math.Min(a3s.Count, yuanItem.Result.Count); j++) {
								CellUtils.SetCellString(cell, a3s[j], yuanItem.Result[j]);
								if (yuanItem.ShowImage[j]) {
									cell.SetCellImage(a3s[j].Col, a3s[j].Row, a3s[j].Sheet, 0, 2, 2, 2);
								} else {
									cell.SetCellImage(a3s[j].Col, a3s[j].Row, a3s[j].Sheet, -1, 2, 2, 2);
								}
								// 是否同上，打分隔标
								if (yanshouxiangmu1 == "同上") {
									cell.DrawGridLine(a3s[j].Col, a3s[j].Row, a3s[j].Col, a3s[j].Row, 4, 0, -1);
								}
							}
						} else {
							// A text result goes into the merged cell as one string, and its image
							// state is left as it is.
							CellUtils.SetCellString(cell, a2, yuanItem.Result[0]);
						}
					} else {
						CellUtils.SetCellString(cell, a2, "");
						cell.SetCellImage(a2.Col, a2.Row, a2.Sheet, -1, 2, 2, 2);
					}
				}
			}
			if (dijiye != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = dijiye.Col,
						Row = dijiye.Row,
						Sheet = sheet,
					}, (sheet + 1).ToString());
				}
			}
			if (zonggongye != null) {
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = zonggongye.Col,
						Row = zonggongye.Row,
						Sheet = sheet,
					}, pageCount.ToString());
				}
			}
			if (jianyanpilmc != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "检验批质量验收记录";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = jianyanpilmc.Col,
						Row = jianyanpilmc.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (jianyanpilmllmc != null) {
				var text = getProjectInfoFbfxName?.Invoke();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = jianyanpilmllmc.Col,
						Row = jianyanpilmllmc.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (jianyanpilbw != null) {
				var text = projectInfoName;
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = jianyanpilbw.Col,
						Row = jianyanpilbw.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// The number is the delegate's text followed by the sort number padded to three
			// digits.
			if (jianyanpilbh != null) {
				var text = $"{getProjectInfoFbfxNumber?.Invoke()}{projectInfoSortNo.ToString("D3")}";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = jianyanpilbh.Col,
						Row = jianyanpilbh.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// Builds a path-like name: "(" becomes "/", ")" is removed, then "/" and the sub-item
			// name are appended. Example: "A(B)" and "C" give "A/B/C". Both delegates are called
			// without null checks here.
			if (fbfxgcmc != null) {
				var text = getProjectInfoFbfxBuZiName();
				text = text.Replace("(", "/").Replace(")", "");
				text = text + "/" + getProjectInfoFbfxName();
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fbfxgcmc.Col,
						Row = fbfxgcmc.Row,
						Sheet = sheet,
					}, text);
				}
			}
			if (fxgcmc != null) {
				var text = getProjectInfoFbfxName?.Invoke() + "分项";
				for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++) {
					CellUtils.SetCellString(cell, new CellPosition {
						Col = fxgcmc.Col,
						Row = fxgcmc.Row,
						Sheet = sheet,
					}, text);
				}
			}
			// Returns the content of every page built in the cell.
			return CellUtils.GetContent(cell);
		}
	}
}

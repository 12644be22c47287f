using AxCELL50Lib;
using DalveMex.CellCommandHandlesr;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Bus.Impl;
using NY.Common.Delegates;
using NY.Common.Logging;
using WELMEREL.Cell.Link;

namespace FENSATRA.Tests.Tables
{
    /// <summary>
    /// 与 001 的 Program 一样建命令总线和事件总线，并注册表格的处理者
    /// </summary>
    internal static class TableBus
    {
        /// <summary>
        /// Each call makes new buses and handler instances, so tests share no handler state. Only
        /// the command bus is returned.
        /// </summary>
        public static CommandBus Create()
        {
            ILogFactory logFactory = null;
            // The function always yields null, so no log factory is supplied.
            XFunc<ILogFactory> logFactoryFunc = () => logFactory;
            var commandBus = new CommandBus(logFactoryFunc);
            var eventBus = new EventBus(logFactoryFunc) { EmptyWaitSecond = 2 };
            var handlers = new object[]
            {
                new CommonCommandHandlers(commandBus),
                new YuanCommandHandlers(),
                new JianV2CommandHanlders(commandBus),
                new JianV3CommandHanlders(commandBus),
                new JianV4CommandHanlders(commandBus),
            };
            // The same handler objects are subscribed to both buses.
            BusUtils.CommandHandlersSubscribe(commandBus, handlers);
            BusUtils.EventHandlersSubscriber(eventBus, handlers);
            return commandBus;
        }

        public static CellPosition At(int col, int row, int sheet = 0)
        {
            return new CellPosition { Col = col, Row = row, Sheet = sheet };
        }

        // 单元格的链接模型：说明编码和公式
        public static void Link(AxCell cell, CellPosition position, string note, params string[] formulas)
        {
            var model = new LinkModel { Note = note };
            model.Formula.AddRange(formulas);
            LinkUtils.SetLinkModel(cell, position, model);
        }

        public static string Text(AxCell cell, int col, int row, int sheet = 0)
        {
            return cell.GetCellString(col, row, sheet);
        }
    }
}

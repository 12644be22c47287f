/*
 * Turns project info events into commands: each Handle method copies the event's project database
 * path, info id and other fields into the matching command and sends it through
 * AppComponent.CommandSender. The class keeps no state. Each handler makes one send and nothing
 * more, so when and in what order the changes are applied is decided by the sender.
 */
using System;
using NY.Common.Bus;
using FENSATRA.App.Events.Project;
using FENSATRA.Contract.Commands.Project;

namespace FENSATRA.App.EventHandlers
{
  public class ProjectEventHandlers : IEventHandler<UpdateInfoContentEvent>,
        IEventHandler<UpdateInfoNameEvent>,
        IEventHandler<UpdateInfoSortEvent>,
        IEventHandler<UpdateInfoParentEvent>,
        IEventHandler<UpdateInfoEvent>,
        IEventHandler<DeleteInfoEvent>
  {
    public void Handle(UpdateInfoSortEvent @event)
    {
      AppComponent.CommandSender.Send(new UpdateInfoSortCommand(@event.ProjectDBPath, @event.InfoId, @event.SortNo));
    }

    public void Handle(UpdateInfoEvent @event)
    {
      // Passes name, type, JianBu and JianNo in one command, unlike the single-field updates
      // handled by the other methods.
      AppComponent.CommandSender.Send(new UpdateInfoCommand(@event.ProjectDBPath,@event.InfoId,@event.Name,@event.Type,@event.JianBu,@event.JianNo));
    }

    public void Handle(DeleteInfoEvent @event)
    {
      AppComponent.CommandSender.Send(new DeleteInfoCommand(@event.ProjectDBPath,@event.InfoId));
    }

    public void Handle(UpdateInfoParentEvent @event)
    {
      // ParentId goes before InfoId here, while the other commands take InfoId right after the
      // path.
      AppComponent.CommandSender.Send(new UpdateInfoParentCommand(@event.ProjectDBPath,@event.ParentId,@event.InfoId,@event.SortNo));
    }

    public void Handle(UpdateInfoNameEvent @event)
    {
      AppComponent.CommandSender.Send(new UpdateInfoNameCommand(@event.ProjectDBPath,@event.InfoId,@event.Name));
    }

    public void Handle(UpdateInfoContentEvent @event)
    {
      AppComponent.CommandSender.Send(new UpdateInfoContentCommand(@event.ProjectDBPath,@event.InfoId,@event.Content));
    }
  }
}

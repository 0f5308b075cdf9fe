/*
 * Contract for listing, fetching by Id and adding initiatives. When GetAllInitiatives is called
 * through this interface, wantToTrack must be passed explicitly.
 */
using System;
using System.Collections.Generic;
using ProjectManagement.Service.Model;

namespace ProjectManagement.Service.Interfaces
{
    public interface IInitiativeService : IDisposable
    {
        IEnumerable<InitiativeData> GetAllInitiatives(bool wantToTrack);

        InitiativeData GetInitiativeById(int initiativeId);

        bool AddInitiative(InitiativeData initiativeData);
    }

}

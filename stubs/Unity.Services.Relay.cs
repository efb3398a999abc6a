// Stand-in for the Unity Relay service: allocations kept in memory on this machine. An allocation has room
// for a number of players, gets a join code, and can be joined by that code until it is full; an
// unknown code or a full allocation is refused with a RelayServiceException, as the service does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Unity.Services.Relay.Models;

namespace Unity.Services.Relay
{
    public class RelayServiceException : Exception
    {
        public RelayServiceException(string message) : base(message)
        {
        }
    }

    public class RelayService
    {
        private const string CodeLetters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private readonly List<Allocation> allocations = new List<Allocation>();
        private readonly System.Random random = new System.Random();

        public static RelayService Instance { get; } = new RelayService();

        public Task<Allocation> CreateAllocationAsync(int maxConnections)
        {
            Allocation allocation = new Allocation { AllocationId = Guid.NewGuid(), maxConnections = maxConnections };
            allocations.Add(allocation);
            return Task.FromResult(allocation);
        }

        public Task<string> GetJoinCodeAsync(Guid allocationId)
        {
            Allocation allocation = allocations.Find(a => a.AllocationId == allocationId) ?? throw new RelayServiceException($"No allocation {allocationId}");
            allocation.joinCode ??= new string(Enumerable.Range(0, 6).Select(_ => CodeLetters[random.Next(CodeLetters.Length)]).ToArray());
            return Task.FromResult(allocation.joinCode);
        }

        public Task<JoinAllocation> JoinAllocationAsync(string joinCode)
        {
            Allocation allocation = allocations.Find(a => a.joinCode == joinCode) ?? throw new RelayServiceException($"No allocation has the join code {joinCode}");
            if (allocation.joined == allocation.maxConnections)
            {
                throw new RelayServiceException($"The allocation for {joinCode} is full");
            }
            allocation.joined++;
            return Task.FromResult(new JoinAllocation());
        }
    }
}

namespace Unity.Services.Relay.Models
{
    public class Allocation
    {
        public Guid AllocationId { get; internal set; }
        internal int maxConnections;
        internal int joined;
        internal string joinCode;
    }

    public class JoinAllocation
    {
    }
}

// Demo machine for the engine stand-in

// The add-in's ExcelIO is ExcelBridge's; ExcelBridge itself is not imported, since its Mapper delegate would clash
// with MelroVel.Mapper.
global using ExcelIO = ExcelBridge.ExcelIO;

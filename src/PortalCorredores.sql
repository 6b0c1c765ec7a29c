CREATE TABLE [PCCorredor] (
  [PCCorredorId] bigint NOT NULL PRIMARY KEY,
  [CorredorNombreCompleto] varchar(200) NULL
);
CREATE TABLE [SecUserCorredor] (
  [SecUserId] smallint NOT NULL,
  [PCCorredorId] bigint NOT NULL REFERENCES [PCCorredor] ([PCCorredorId]),
  PRIMARY KEY ([SecUserId], [PCCorredorId])
);
